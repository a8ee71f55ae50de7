// Stand-in for the Xbim IFC library: a generic ISO 10303-21 (STEP physical file) model, the text
// form of .ifc files, read from and written to .ifc (text) and .ifczip (the text in a zip).
namespace Xbim.IO
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// The header records and the entity instances of a STEP physical file, by instance number.
    /// </summary>
    public class StepModel
    {
        private readonly SortedDictionary<int, StepInstance> instances = new SortedDictionary<int, StepInstance>();

        /// <summary>
        /// The header records (FILE_DESCRIPTION, FILE_NAME, FILE_SCHEMA), in file order.
        /// </summary>
        public List<StepInstance> Header { get; } = new List<StepInstance>();

        /// <summary>
        /// The instances in the order of their numbers.
        /// </summary>
        public IEnumerable<StepInstance> Instances
        {
            get { return instances.Values; }
        }

        /// <summary>
        /// The instance of that number, or null.
        /// </summary>
        public StepInstance this[int id]
        {
            get { return instances.TryGetValue(id, out StepInstance instance) ? instance : null; }
        }

        /// <summary>
        /// The instance that a reference attribute points to; null for any other value or a
        /// reference to no instance.
        /// </summary>
        public StepInstance Resolve(object value)
        {
            return value is StepReference reference ? this[reference.Id] : null;
        }

        /// <summary>
        /// The instances of an entity type (the name in any case).
        /// </summary>
        public IEnumerable<StepInstance> OfType(string type)
        {
            type = type.ToUpperInvariant();
            return instances.Values.Where(i => i.Type == type);
        }

        /// <summary>
        /// Adds an instance with the next free number.
        /// </summary>
        public StepInstance Create(string type, params object[] attributes)
        {
            StepInstance instance = new StepInstance(instances.Count == 0 ? 1 : instances.Keys.Last() + 1, type, attributes.ToList());
            instances.Add(instance.Id, instance);
            return instance;
        }

        /// <summary>
        /// Adds a read instance under its own number.
        /// </summary>
        internal void Add(StepInstance instance)
        {
            instances[instance.Id] = instance;
        }

        /// <summary>
        /// Removes an instance; references to it are left to the caller.
        /// </summary>
        public void Remove(StepInstance instance)
        {
            instances.Remove(instance.Id);
        }

        /// <summary>
        /// Reads a .ifc file, or the .ifc file inside a .ifczip. Throws on a file that cannot be
        /// read or is no STEP physical file, and on other formats (.ifcxml).
        /// </summary>
        public static StepModel Open(string path)
        {
            string text;
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".ifc":
                    text = File.ReadAllText(path, Encoding.UTF8);
                    break;
                case ".ifczip":
                    using (ZipArchive zip = ZipFile.OpenRead(path))
                    {
                        ZipArchiveEntry entry = zip.Entries.FirstOrDefault(e => e.Name.EndsWith(".ifc", StringComparison.OrdinalIgnoreCase));
                        if (entry == null)
                        {
                            throw new InvalidDataException("No .ifc file in " + path);
                        }
                        using (StreamReader reader = new StreamReader(entry.Open(), Encoding.UTF8))
                        {
                            text = reader.ReadToEnd();
                        }
                    }
                    break;
                default:
                    throw new NotSupportedException("Not a STEP physical file: " + path);
            }
            StepModel model = new StepModel();
            StepReader.Read(text, model);
            return model;
        }

        /// <summary>
        /// Writes the model as .ifc text, or as that text inside a .ifczip (by the extension).
        /// Other formats (.ifcxml) throw.
        /// </summary>
        public void SaveAs(string path)
        {
            string extension = Path.GetExtension(path).ToLowerInvariant();
            if (extension != ".ifc" && extension != ".ifczip")
            {
                throw new NotSupportedException("Not a STEP physical file: " + path);
            }
            string text = StepWriter.Write(this);
            if (extension == ".ifc")
            {
                File.WriteAllText(path, text, new UTF8Encoding(false));
                return;
            }
            using (FileStream stream = new FileStream(path, FileMode.Create))
            using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create))
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(Path.GetFileNameWithoutExtension(path) + ".ifc").Open(), new UTF8Encoding(false)))
            {
                writer.Write(text);
            }
        }
    }
}

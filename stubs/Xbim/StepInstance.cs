// Stand-in for the Xbim IFC library: one entity instance of an ISO 10303-21 (STEP physical file)
// model, and the values its attributes hold.
namespace Xbim.IO
{
    using System.Collections.Generic;

    /// <summary>
    /// An entity instance: "#Id=TYPE(attributes);" in the DATA section, or a header record (Id 0).
    /// An attribute is null ($), <see cref="StepDerived.Value"/> (*), a string, a long (integer),
    /// a double (real), a <see cref="StepEnum"/>, a <see cref="StepReference"/>, a
    /// <see cref="StepTyped"/> value, or a List&lt;object&gt; of these.
    /// </summary>
    public class StepInstance
    {
        public StepInstance(int id, string type, List<object> attributes)
        {
            Id = id;
            Type = type.ToUpperInvariant();
            Attributes = attributes ?? new List<object>();
        }

        public int Id { get; internal set; }

        /// <summary>
        /// The entity name in upper case, e.g. IFCWALL.
        /// </summary>
        public string Type { get; }

        public List<object> Attributes { get; }

        /// <summary>
        /// The attribute at the index; null when it is $ or the instance has fewer attributes.
        /// </summary>
        public object this[int index]
        {
            get { return index >= 0 && index < Attributes.Count ? Attributes[index] : null; }
            set { Attributes[index] = value; }
        }

        public StepReference Reference
        {
            get { return new StepReference(Id); }
        }
    }

    /// <summary>
    /// A reference to an instance: #Id.
    /// </summary>
    public class StepReference
    {
        public StepReference(int id)
        {
            Id = id;
        }

        public int Id { get; }
    }

    /// <summary>
    /// An enumeration value or a logical: .NAME. (e.g. .MILLI., .T.).
    /// </summary>
    public class StepEnum
    {
        public StepEnum(string name)
        {
            Name = name.ToUpperInvariant();
        }

        public string Name { get; }
    }

    /// <summary>
    /// A value given with its type: TYPE(value), e.g. IFCLABEL('Wall').
    /// </summary>
    public class StepTyped
    {
        public StepTyped(string type, object value)
        {
            Type = type.ToUpperInvariant();
            Value = value;
        }

        public string Type { get; }

        public object Value { get; }
    }

    /// <summary>
    /// The derived value *.
    /// </summary>
    public class StepDerived
    {
        public static readonly StepDerived Value = new StepDerived();

        private StepDerived()
        {
        }
    }
}

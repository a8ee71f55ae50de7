/*
 * Declares every ribbon tab, button, label and hosted field as a public readonly field, then lays
 * them out into tabs, bars and rows when the window calls BuildRibbon. NameItems copies each
 * field's name onto its item or control. The window's command lookup depends on those names: Own,
 * BindItems, Item_Click and ItemEnabled match commands to items by Name. For that reason
 * BuildRibbon, and NameItems inside it, must run before AddOwnCommands and BindItems, as the
 * constructor orders them. Otherwise each Name would still be empty when used as a dictionary key,
 * and the second Add of an empty key would throw.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace mm
{
    /// <summary>
    /// The ribbon: one declaration per item, named after its field (see NameItems), and the layout
    /// of the tabs and their groups (BuildRibbon).
    /// </summary>
    internal partial class MasterForm
    {
        /// <summary>
        /// Declared as a field, so NameItems also names it after its field; the tabs are added to
        /// its Items by Tab.
        /// </summary>
        public readonly RibbonControl Ribbon = new RibbonControl { Dock = DockStyle.Top };
        /// <summary>
        /// The quoted strings are only captions; commands and lookups key on the field name that
        /// NameItems assigns.
        /// </summary>
        public readonly RibbonTabItem FileTab = new RibbonTabItem("Tiedosto");
        public readonly RibbonTabItem SurveyTab = new RibbonTabItem("Mittaus");
        public readonly RibbonTabItem GroundTab = new RibbonTabItem("Maasto");
        public readonly RibbonTabItem ModelTab = new RibbonTabItem("Malli");
        public readonly RibbonTabItem ViewTab = new RibbonTabItem("Näkymä");

        // File
        public readonly ButtonItem FileNew = Button("Uusi");
        public readonly ButtonItem FileOpen = Button("Avaa");
        public readonly ButtonItem FileRecover = Button("Korjaa");
        public readonly ButtonItem FileRecent = Button("Viimeisimmät");
        /// <summary>
        /// The ten FileRecent items start with empty text and are placed under FileRecent in
        /// BuildRibbon. On a click, Item_Click trims the trailing digits, so FileRecent3 becomes
        /// FileRecent. It then passes the item's Text at that moment to the string command of that
        /// name.
        /// </summary>
        public readonly ButtonItem FileRecent1 = Button("");
        public readonly ButtonItem FileRecent2 = Button("");
        public readonly ButtonItem FileRecent3 = Button("");
        public readonly ButtonItem FileRecent4 = Button("");
        public readonly ButtonItem FileRecent5 = Button("");
        public readonly ButtonItem FileRecent6 = Button("");
        public readonly ButtonItem FileRecent7 = Button("");
        public readonly ButtonItem FileRecent8 = Button("");
        public readonly ButtonItem FileRecent9 = Button("");
        public readonly ButtonItem FileRecent10 = Button("");
        public readonly ButtonItem FileSave = Button("Tallenna");
        public readonly ButtonItem FileSaveAs = Button("Tallenna nimellä");
        public readonly ButtonItem FileSaveBackground = Button("Taustakuva");
        public readonly ButtonItem FileSaveBackgrounds = Button("Taustakuvat tasoittain");
        public readonly ButtonItem FileSaveBackgroundModel = Button("Taustamalli");
        public readonly ButtonItem FilePrint = Button("Tulosta");
        public readonly ButtonItem FilePurge = Button("Siivoa");
        public readonly ButtonItem FileDeleteXProps = Button("Poista lisätiedot");
        public readonly ButtonItem FileXRefs = Button("Viitteet");
        public readonly ButtonItem FileSettings = Button("Asetukset");
        public readonly ButtonItem FileHelp = Button("Ohje");
        public readonly ButtonItem FileAbout = Button("Tietoja");
        public readonly ButtonItem FileClose = Button("Lopeta");

        // Survey
        public readonly ButtonItem PrepareCheck = Button("Tarkista");
        public readonly ButtonItem PrepareHelmert = Button("Helmert");
        public readonly ButtonItem PrepareHelmert3d = Button("Helmert 3D");
        /// <summary>
        /// Labels are BaseItems, so NameItems names them too. BindItems binds them only if a
        /// command happens to share their name.
        /// </summary>
        public readonly LabelItem PointNumberLabel = Label("Numero");
        /// <summary>
        /// A Windows Forms control rather than a ribbon item: NameItems sets Control.Name, and Host
        /// then wraps it in a container item carrying that same name. BindItems only considers
        /// BaseItem fields, so this field is never bound to a click.
        /// </summary>
        public readonly TextBox PointNumber = new TextBox { Width = 64 };
        public readonly LabelItem PointStepLabel = Label("/");
        public readonly TextBox PointStep = new TextBox { Width = 32 };
        /// <summary>
        /// A Toggle is the fixed 22 by 22 square button. NumberShow and NShow share the caption "N"
        /// but are told apart by their field names.
        /// </summary>
        public readonly ButtonItem NumberShow = Toggle("N");
        public readonly ButtonItem PointNumberPick = Toggle("...");
        public readonly LabelItem PointCodeLabel = Label("Koodi");
        public readonly ComboBox PointCode = new ComboBox { Width = 108 };
        public readonly ButtonItem CodeShow = Toggle("K");
        public readonly ButtonItem PointCodePick = Toggle("...");
        public readonly LabelItem PointSymbolLabel = Label("Merkki");
        /// <summary>
        /// DropDownList lets the user pick only from the items that BuildRibbon adds, so no free
        /// text can be typed.
        /// </summary>
        public readonly ComboBox PointSymbol = new ComboBox { Width = 96, DropDownStyle = ComboBoxStyle.DropDownList };
        public readonly LabelItem PointSizeLabel = Label("K");
        public readonly TextBox PointSize = new TextBox { Width = 48 };
        public readonly LabelItem PointNLabel = Label("N");
        public readonly TextBox PointN = new TextBox { Width = 96 };
        public readonly LabelItem PointNOffLabel = Label("±");
        public readonly TextBox PointNOff = new TextBox { Width = 48 };
        public readonly ButtonItem NShow = Toggle("N");
        public readonly LabelItem PointELabel = Label("E");
        public readonly TextBox PointE = new TextBox { Width = 96 };
        public readonly LabelItem PointEOffLabel = Label("±");
        public readonly TextBox PointEOff = new TextBox { Width = 48 };
        public readonly ButtonItem EShow = Toggle("E");
        public readonly LabelItem PointZLabel = Label("Z");
        public readonly TextBox PointZ = new TextBox { Width = 96 };
        public readonly LabelItem PointZOffLabel = Label("±");
        public readonly TextBox PointZOff = new TextBox { Width = 48 };
        public readonly ButtonItem ZShow = Toggle("Z");
        public readonly ButtonItem NEZLock = Button("NEZ");
        public readonly ButtonItem ZLock = Button("Z");
        public readonly ButtonItem ABLock = Button("AB");
        public readonly ButtonItem PointInsert = Button("Lisää");
        public readonly ButtonItem PointInsertLL = Button("Leikkaus");
        public readonly ButtonItem PointInsertPL = Button("Viivalle");
        public readonly ButtonItem PointInsertC = Button("Ympyrä");
        public readonly ButtonItem PointInsertAskNumber = Button("Kysy numero");
        public readonly ButtonItem PointInsertPolygonCenter = Button("Monikulmio");
        public readonly ButtonItem PointsUpdate = Button("Päivitä");
        public readonly ButtonItem PointAuto = Button("Automaattinen");
        public readonly ButtonItem PointsOrganize = Button("Järjestä");
        public readonly ButtonItem PointsSelectAll = Button("Valitse kaikki");
        public readonly ButtonItem PointsSelectArea = Button("Valitse alue");
        public readonly ButtonItem PointsList = Button("Luettelo");
        public readonly ButtonItem PointsImport = Button("Tuo");
        public readonly ButtonItem PointsExport = Button("Vie");
        public readonly ButtonItem PointsImportExport = Button("Muunna");
        public readonly ButtonItem PointsEureffin = Button("EUREF-FIN");
        public readonly ButtonItem PointsControl = Button("Kontrolli");
        public readonly ButtonItem PointsLeveling = Button("Vaaitus");
        /// <summary>
        /// Kept as a field rather than made by Bar, so other code can reach this bar and NameItems
        /// names it. BuildRibbon puts Sensor into it and passes it to Tab alongside the bars Bar
        /// builds.
        /// </summary>
        public readonly RibbonBar SurveySensor = new RibbonBar("Ohjaus");
        public readonly ButtonItem Sensor = Button("Anturi");

        // Ground
        public readonly ButtonItem TriangulatePoints = Button("Pisteistä");
        public readonly ButtonItem TriangulatePoly = Button("Viivasta");
        public readonly ButtonItem TriangulateUnion = Button("Yhdistä");
        public readonly ButtonItem TriangulateConstraint = Button("Pakota viiva");
        public readonly ButtonItem TriangulateBoundary = Button("Rajaa");
        public readonly ButtonItem TrianglesSwap = Button("Käännä");
        public readonly ButtonItem TrianglesAdd = Button("Lisää");
        public readonly ButtonItem TrianglesRemove = Button("Poista");
        public readonly ButtonItem RegionDraw = Button("Piirrä alue");
        public readonly ButtonItem RegionDrawLevels = Button("Piirrä korkoviiva");
        public readonly ButtonItem RegionLevel = Button("Anna korko");
        public readonly ButtonItem RegionLevelPoint = Button("Korko pisteestä");
        public readonly ButtonItem TriangulationCopy = Button("Kopioi");
        public readonly ButtonItem ModifyCutFill = Button("Leikkaus ja täyttö");
        public readonly ButtonItem CombineDialog = Button("Yhdistä pinnat");
        public readonly ButtonItem VisualizeDialog = Button("Havainnollista");
        public readonly ButtonItem ContourTextLine = Button("Käyrätekstit");
        public readonly ButtonItem QueryPointElevation = Button("Kysy korko");
        public readonly ButtonItem ExportIFC = Button("Vie IFC");
        public readonly ButtonItem ExportIM4 = Button("Vie Inframodel");
        public readonly ButtonItem ImportIM4 = Button("Tuo Inframodel");

        // Model
        public readonly ButtonItem ElevationColoring = Button("Korkeusväritys");
        public readonly ButtonItem CalcList = Button("Määräluettelo");

        // Snaps, aids and view
        public readonly ButtonItem SnapCommon = Button("Yleisimmät");
        public readonly ButtonItem SnapAll = Button("Kaikki");
        public readonly ButtonItem SnapNone = Button("Ei mitään");
        public readonly ButtonItem SnapEnd = Button("Päätepiste");
        public readonly ButtonItem SnapMiddle = Button("Keskipiste");
        public readonly ButtonItem SnapCenter = Button("Keskus");
        public readonly ButtonItem SnapInsert = Button("Lisäyspiste");
        public readonly ButtonItem SnapIntersection = Button("Leikkaus");
        public readonly ButtonItem SnapNearest = Button("Lähin");
        public readonly ButtonItem SnapPerpendicular = Button("Kohtisuora");
        public readonly ButtonItem SnapFlat = Button("Tasossa");
        public readonly ButtonItem AidGrid = Button("Ruudukko");
        public readonly ButtonItem AidOrtho = Button("Suorakulma");
        public readonly ButtonItem AidSnap = Button("Askellus");
        public readonly ButtonItem AidNone = Button("Ei apuvälineitä");
        public readonly ButtonItem ViewHome = Button("Tasokuva");
        public readonly ButtonItem LayoutModel = Button("Malli");
        public readonly ButtonItem ContentUnit = Button("mm / m");
        public readonly ButtonItem InsertPoly = Button("Murtoviiva");

        private static ButtonItem Button(string text)
        {
            return new ButtonItem(text);
        }

        /// <summary>
        /// A small square button next to a field.
        /// </summary>
        private static ButtonItem Toggle(string text)
        {
            // FixedSize keeps the button a small square next to the hosted field, whatever its
            // text is.
            return new ButtonItem(text) { FixedSize = new Size(22, 22) };
        }

        private static LabelItem Label(string text)
        {
            return new LabelItem(text);
        }

        /// <summary>
        /// Names every ribbon item and hosted control after its field.
        /// </summary>
        private void NameItems()
        {
            // GetFields with no binding flags returns only public fields. Private fields and the
            // containers made by Row and Host are therefore left unnamed.
            foreach (var field in typeof(MasterForm).GetFields())
            {
                object value = field.GetValue(this);
                // BaseItem is tested first, and anything that is neither a BaseItem nor a Control
                // is skipped. The Ribbon, the hosted TextBoxes and ComboBoxes, and SurveySensor
                // are named through the Control branch.
                if (value is BaseItem)
                {
                    ((BaseItem)value).Name = field.Name;
                }
                else if (value is Control)
                {
                    ((Control)value).Name = field.Name;
                }
            }
        }

        private void BuildRibbon()
        {
            // Must come first: Host below reads control.Name for its container, and would give
            // every container an empty name if run before NameItems.
            NameItems();
            // Makes FileRecent1 to FileRecent10 the sub items of FileRecent, in that order.
            FileRecent.SubItems.AddRange(FileRecent1, FileRecent2, FileRecent3, FileRecent4, FileRecent5,
                FileRecent6, FileRecent7, FileRecent8, FileRecent9, FileRecent10);
            // The symbol blocks in the order of SurveyCommands.symbolnames, without their MM_ prefix.
            PointSymbol.Items.AddRange(new object[] { "PT", "POINT", "ARROW_UL", "ARROW_UR", "ARROW_LR", "ARROW_LL", "LEVEL",
                "PT_C+P", "PT_P", "PT_C", "PT_P2" });
            // Both pick toggles show the same Select image from the resources in place of their
            // "..." caption.
            PointNumberPick.Image = Properties.Resources.Select;
            PointCodePick.Image = Properties.Resources.Select;
            SurveySensor.Items.Add(Sensor);
            // Tabs appear in the order of these calls, because each Tab call appends to
            // Ribbon.Items. Bars within a tab are added to the tab's panel in argument order.
            Tab(FileTab,
                Bar("Tiedosto", FileNew, FileOpen, FileRecover, FileRecent, FileSave, FileSaveAs),
                Bar("Tausta", FileSaveBackground, FileSaveBackgrounds, FileSaveBackgroundModel),
                Bar("Piirustus", FilePrint, FilePurge, FileDeleteXProps, FileXRefs),
                Bar("Ohjelma", FileSettings, FileHelp, FileAbout, FileClose));
            // Each Row keeps a label, its hosted field and its toggles in one container. NEZLock,
            // ZLock and ABLock are added to the Koordinaatit bar directly, after the three rows.
            Tab(SurveyTab,
                Bar("Valmistelu", PrepareCheck, PrepareHelmert, PrepareHelmert3d),
                Bar("Piste",
                    Row(PointNumberLabel, Host(PointNumber), PointStepLabel, Host(PointStep), NumberShow, PointNumberPick),
                    Row(PointCodeLabel, Host(PointCode), CodeShow, PointCodePick),
                    Row(PointSymbolLabel, Host(PointSymbol), PointSizeLabel, Host(PointSize))),
                Bar("Koordinaatit",
                    Row(PointNLabel, Host(PointN), PointNOffLabel, Host(PointNOff), NShow),
                    Row(PointELabel, Host(PointE), PointEOffLabel, Host(PointEOff), EShow),
                    Row(PointZLabel, Host(PointZ), PointZOffLabel, Host(PointZOff), ZShow),
                    NEZLock, ZLock, ABLock),
                Bar("Lisää piste", PointInsert, PointInsertLL, PointInsertPL, PointInsertC, PointInsertAskNumber, PointInsertPolygonCenter),
                Bar("Pisteet", PointsUpdate, PointAuto, PointsOrganize, PointsSelectAll, PointsSelectArea, PointsList),
                Bar("Tiedostot", PointsImport, PointsExport, PointsImportExport, PointsEureffin),
                Bar("Mittaukset", PointsControl, PointsLeveling),
                SurveySensor);
            Tab(GroundTab,
                Bar("Kolmioverkko", TriangulatePoints, TriangulatePoly, TriangulateUnion, TriangulateConstraint, TriangulateBoundary),
                Bar("Kolmiot", TrianglesSwap, TrianglesAdd, TrianglesRemove),
                Bar("Alueet", RegionDraw, RegionDrawLevels, RegionLevel, RegionLevelPoint),
                Bar("Pinnat", TriangulationCopy, ModifyCutFill, CombineDialog, VisualizeDialog),
                Bar("Tiedot", ContourTextLine, QueryPointElevation),
                Bar("Siirto", ExportIFC, ExportIM4, ImportIM4));
            Tab(ModelTab,
                Bar("Pistepilvi", ElevationColoring),
                Bar("Laskenta", CalcList));
            Tab(ViewTab,
                Bar("Tartunnat", SnapCommon, SnapAll, SnapNone, SnapEnd, SnapMiddle, SnapCenter, SnapInsert, SnapIntersection,
                    SnapNearest, SnapPerpendicular, SnapFlat),
                Bar("Apuvälineet", AidGrid, AidOrtho, AidSnap, AidNone),
                Bar("Näkymä", ViewHome, LayoutModel, ContentUnit),
                Bar("Piirto", InsertPoly));
        }

        /// <summary>
        /// Adds the bars to the tab's panel before appending the tab to the ribbon. Calling it
        /// twice for one tab would add the tab to Ribbon.Items twice.
        /// </summary>
        private void Tab(RibbonTabItem tab, params RibbonBar[] bars)
        {
            tab.Panel.Controls.AddRange(bars);
            Ribbon.Items.Add(tab);
        }

        /// <summary>
        /// Builds an unnamed bar; text is only its caption. The items keep the names NameItems gave
        /// them, which is what command binding uses.
        /// </summary>
        private static RibbonBar Bar(string text, params BaseItem[] items)
        {
            var bar = new RibbonBar(text);
            bar.Items.AddRange(items);
            return bar;
        }

        /// <summary>
        /// The container itself is not a field, so it has no name and BindItems never binds it. Its
        /// sub items are bound by their own names.
        /// </summary>
        private static ItemContainer Row(params BaseItem[] items)
        {
            var row = new ItemContainer();
            row.SubItems.AddRange(items);
            return row;
        }

        private static ControlContainerItem Host(Control control)
        {
            // Names the container after the control, so PointNumber gives a container item also
            // named PointNumber. This only works after NameItems has run; before that the name
            // would be empty.
            return new ControlContainerItem(control.Name, control);
        }
    }
}

/*
 * Drives bCUT's CuttingDetailsGrid on a sawing of a 2800 x 2070 mm sheet and checks, through the
 * detail sets that the sawing's schedule then holds, how imported and typed rows are joined,
 * counted, excluded, given allowances and grouped into complete sets. Page and TaskPage stand in
 * for the operation page and its task page, with most members empty or null. Page owns the sawing,
 * the allowance manager and the grid, and passes its notifications on to the grid. Each test
 * starts from Open and reads its results back with Sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CyteRel.bCUT;
using CyteRel.bCUT.Controls;
using CyteRel.Works.Assets;
using CyteRel.Works.Core.Measures;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Server;
using CyteRel.Works.Workflow;
using Xunit;

namespace CyteRel.Tests
{
    /// <summary>
    /// bCUT's details grid on a sawing operation of a 2800 x 2070 sheet, with the columns the
    /// operation page gives it; the rows come as the importers hand them over.
    /// </summary>
    public class DetailsGridTests
    {
        /// <summary>
        /// Editable is the one member here that gives anything; every other member returns null or
        /// false, or does nothing.
        /// </summary>
        private sealed class TaskPage : IManufacturingTaskManager
        {
            public bool Editable { get { return true; } }
            public IManufacturingTask Task { get { return null; } }
            public IEdgeCoveringManager EdgeCoveringManager { get { return null; } }
            public ICuttingTaskManager GetTaskManager(uint index) { return null; }
            public void OnNotify(ICuttingTaskManager manager, NotifyCode code) { }
            public void ManageDetails(ICuttingTaskManager operation) { }
            public void RefineUnplaced(ICuttingTaskManager operation) { }
            public void DeleteOperation(ICuttingTaskManager operation) { }
            public void FixTask() { }
            public bool FixTaskEnable() { return false; }
            public void SeparateTask() { }
            public bool SeparateTaskEnable() { return false; }
        }

        /// <summary>
        /// The grid serves as the details manager and the billet is the sawing's own, so the grid
        /// and the schedule work on the same objects. Material usage is always zero, and the three
        /// events drop any handler given to them.
        /// </summary>
        private sealed class Page : ICuttingTaskManager
        {
            public readonly Sawing Sawing = new Sawing();
            public readonly AllowanceManager Allowances = new AllowanceManager();
            public readonly CuttingDetailsGrid Grid = new CuttingDetailsGrid();
            public IManufacturingTaskManager ManufacturingTaskManager { get; } = new TaskPage();
            public AllowanceManager AllowanceManager { get { return Allowances; } }
            public ICuttingManager CuttingManager { get { return null; } }
            public IDetailListManager DetailsManager { get { return Grid; } }
            public ISawing Operation { get { return Sawing; } }
            public EdgeCoveringOperation EdgeCoveringOperation { get { return null; } }
            public IWorkflowOperation WorkflowOperation { get { return null; } }
            public ISheetBillet Billet { get { return Sawing.Billet; } }
            public DisplayMode ViewMode { get; set; }
            public MeasuredValue GetMaterialUsage(IManufacturingMaterial m) { return MeasuredValue.zero; }
            public void CalculateMaterialUsage() { }
            public void NotifyChanges(NotifyCode state) { Grid.OnNotify(state); }
            public void ChangeMaterial(object sender, EventArgs e) { }
            public event MaterialChangingHandler MaterialChanging { add { } remove { } }
            public event PropertiesChangedHandler MaterialChanged { add { } remove { } }
            public event OperationChangedHandler OperationChanged { add { } remove { } }
        }

        /// <summary>
        /// The 2800 x 2070 mm sheet of the material named Oak 16 becomes the sawing's billet. Its
        /// allowances come from the edges rather than from a regime, which the allowance tests
        /// below depend on.
        /// </summary>
        private static Page Open()
        {
            Page page = new Page();
            CustomSheetBillet sheet = new CustomSheetBillet();
            sheet._length = new MeasuredValue(2800, MeasureSystem.Millimeter);
            sheet._width = new MeasuredValue(2070, MeasureSystem.Millimeter);
            sheet._material = new CustomSheetBillet.CustomMaterial("Oak 16", "", true, Mm(16), Mm(200), Mm(100));
            page.Sawing.Billet = sheet;
            page.Sawing.AutoAllowance.UseRegime = false;
            page.Sawing.AutoAllowance.UseEdges = true;
            // The aliases are added as A, then B, so index 1 is B. Its 1 mm allowance is what
            // turns a 400 width into 402 and a 300 width into 302 in the tests below.
            page.Sawing.EdgeCovering.AddAlias("A");
            page.Sawing.EdgeCovering.AddAlias("B");
            page.Sawing.EdgeCovering.GetAlias(1).Allowance = Mm(1);
            // The columns of the operation page, in the order of CuttingDetailsGridIndex.
            page.Grid.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewNumericBoxColumn(), new DataGridViewIconCheckBoxColumn(), new DataGridViewNumericBoxColumn(),
                new DataGridViewIconButtonColumn(), new DataGridViewNumericBoxColumn(), new DataGridViewNumericBoxColumn(),
                new DataGridViewNumericBoxColumn(), new DataGridViewIconCheckBoxColumn(), new DataGridViewNumericBoxColumn(),
                new DataGridViewNumericBoxColumn(), new DataGridViewNumericBoxColumn(), new DataGridViewNumericBoxColumn(),
                new DataGridViewValidatedTextBoxColumn(), new DataGridViewValidatedTextBoxColumn(), new DataGridViewTextBoxColumn(),
                new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn(), new DataGridViewTextBoxColumn() });
            Form form = new Form();
            form.Controls.Add(page.Grid);
            form.CreateControl();
            // The allowance manager and the grid get the page as their manager only after the grid
            // has its columns and sits on a created form. The ReadProperties notice comes last and
            // reaches the grid through Page.NotifyChanges.
            page.Allowances.Manager = page;
            page.Grid.Manager = page;
            page.NotifyChanges(NotifyCode.ReadProperties);
            return page;
        }

        private static MeasuredValue Mm(double value)
        {
            return new MeasuredValue(value, MeasureSystem.Millimeter);
        }

        /// <summary>A detail row as the text import fills it (places of DetailHeaders).</summary>
        private static object[] Row(string length, string width, double count, string edges = null, string name = null, string lengthAllowance = null)
        {
            // The array is DH_AMOUNT long, and any place not set stays null. The width goes under
            // H_STRINGMARK, the edges under H_POSITION, the name under H_TOPEDGE and a fixed
            // length allowance under H_STRINGGLASS. H_ISEDGE is true on every row.
            object[] row = new object[(int)DetailHeaders.DH_AMOUNT];
            row[(int)DetailHeaders.H_LENGTH] = length;
            row[(int)DetailHeaders.H_STRINGMARK] = width;
            row[(int)DetailHeaders.H_AMOUNT] = count;
            row[(int)DetailHeaders.H_ISEDGE] = true;
            row[(int)DetailHeaders.H_STRINGGLASS] = lengthAllowance;
            row[(int)DetailHeaders.H_POSITION] = edges;
            row[(int)DetailHeaders.H_TOPEDGE] = name;
            return row;
        }

        private static List<DetailSet<ISawing, CuttingDetail>> Sets(Page page)
        {
            // The tests read the sets in the order the schedule's enumerator gives them, taking
            // sets[0] as the detail of the first row added.
            List<DetailSet<ISawing, CuttingDetail>> sets = new List<DetailSet<ISawing, CuttingDetail>>();
            IEnumerator<DetailSet<ISawing, CuttingDetail>> e = page.Sawing.DetailSchedule.Details;
            while (e.MoveNext())
                sets.Add(e.Current);
            return sets;
        }

        [Fact]
        public void Imported_rows_become_details_joined_counted_by_sets_and_checked_against_the_sheet()
        {
            Page page = Open();
            // Rows 1 and 3 are the same 600 x 400 Door and end as one set. Their 3 + 1 = 4 pieces,
            // times the 2 passed last, give the 8 checked below.
            page.Grid.AddDetails(new List<object[]> {
                Row("600", "400", 3, name: "Door"),
                Row("3000", "400", 2),
                Row("600", "400", 1, name: "Door"),
            }, false, true, page.Sawing.Billet, 2);

            List<DetailSet<ISawing, CuttingDetail>> sets = Sets(page);
            Assert.Equal(2, sets.Count);
            Assert.Equal(8u, sets[0].UnprocessedCount);
            Assert.Equal(SetState.Included, sets[0].State);
            // 3000 is longer than the sheet even turned: the row shows the error and is not cut.
            Assert.Equal(SetState.Excluded, sets[1].State);
            Assert.Equal(CyteRel.bCUT.Properties.Settings.DetailState.Error, CuttingDetailsGrid.GetRowState(page.Grid.Rows[1]));
            // Of the two sets only the included one is counted as scheduled, which gives 1.
            Assert.Equal(1u, page.Grid.ScheduledCount);
            Assert.False(page.Grid.IsCompleted());
            Assert.True(page.Grid.CompareDetails());
        }

        [Fact]
        public void Allowances_come_from_the_edges_unless_fixed_and_add_to_the_cut_size()
        {
            Page page = Open();
            // The two rows stay separate sets because the second has a fixed 5 mm length
            // allowance.
            page.Grid.AddDetails(new List<object[]> {
                Row("600", "400", 1, edges: "BB"),
                Row("600", "400", 1, edges: "BB", lengthAllowance: "5"),
            }, false, false, page.Sawing.Billet, 1);

            List<DetailSet<ISawing, CuttingDetail>> sets = Sets(page);
            // Edge B on both long sides adds its 1 mm twice to the width.
            Assert.True(sets[0].Template.WidthAllowanceAuto);
            Assert.Equal(402, sets[0].Template.Width.ToMillimeter, 3);
            Assert.Equal(600, sets[0].Template.Length.ToMillimeter, 3);
            // A length allowance given in the row turns the automatic one off, and the cut length
            // becomes 600 + 5 = 605.
            Assert.False(sets[1].Template.LengthAllowanceAuto);
            Assert.Equal(605, sets[1].Template.Length.ToMillimeter, 3);

            // The same detail imported again joins the one whose allowance the grid worked out.
            page.Grid.AddDetails(new List<object[]> { Row("600", "400", 2, edges: "BB") }, false, true, page.Sawing.Billet, 1);
            // The 2 new pieces join the first set (1 + 2 = 3), and the set with the fixed
            // allowance keeps its 1.
            Assert.Equal(new uint[] { 3, 1 }, Sets(page).Select(s => s.UnprocessedCount).ToArray());
        }

        /// <summary>A detail typed into the grid's new row, as the grid parses a typed cell.</summary>
        [Fact]
        public void A_typed_detail_takes_the_next_number_stays_included_and_its_typed_edges_give_the_allowance()
        {
            Page page = Open();
            page.Grid.AddDetails(new List<object[]> { Row("600", "400", 1) }, false, false, page.Sawing.Billet, 1);
            // Rows.Add gives an empty new row. Each cell's value is parsed from text the way the
            // grid parses typing: 300 for length and width, and BB for the edges.
            DataGridViewRow row = page.Grid.Rows[page.Grid.Rows.Add()];
            foreach (int column in new[] { CuttingDetailsGridIndex.Length, CuttingDetailsGridIndex.Width, CuttingDetailsGridIndex.EdgeLen })
            {
                DataGridViewCell cell = row.Cells[column];
                cell.Value = cell.ParseFormattedValue(column == CuttingDetailsGridIndex.EdgeLen ? "BB" : "300", cell.InheritedStyle, null, null);
            }

            // Index 1 is the typed detail. It follows the imported one, numbered 1, and its typed
            // BB edges make it 300 + 1 + 1 = 302 wide.
            DetailSet<ISawing, CuttingDetail> set = Sets(page)[1];
            Assert.Equal(2u, set.Template.DetailNumber);
            Assert.Equal(SetState.Included, set.State);
            Assert.Equal(302, set.Template.Width.ToMillimeter, 3);
        }

        [Fact]
        public void Sets_multiply_the_pieces_per_set_and_details_added_later_are_not_complete()
        {
            Page page = Open();
            page.Grid.AddDetails(new List<object[]> { Row("600", "400", 2), Row("300", "200", 1) }, false, false, page.Sawing.Billet, 1);

            // CreateSet(3) together with Complect = 3 multiplies the pieces per set, so the 2 and
            // 1 become 6 and 3.
            Assert.True(page.Grid.CreateSet(3));
            page.Sawing.Complect = 3;
            Assert.Equal(new uint[] { 6, 3 }, Sets(page).Select(s => s.UnprocessedCount).ToArray());
            Assert.False(page.Grid.NotComplectDetail());

            // A detail added after the sets are made is not part of them, so NotComplectDetail
            // turns true. Deleting such details leaves only the two set details.
            page.Grid.AddDetails(new List<object[]> { Row("500", "500", 1) }, false, false, page.Sawing.Billet, 1);
            Assert.True(page.Grid.NotComplectDetail());
            page.Grid.DeleteNotComplectDetail();
            Assert.Equal(2, Sets(page).Count);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LEDEntity;
using pellania;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: TestCollectionOrderer("Tests.StartTestsFirst", "Tests")]

namespace Tests
{
    /// <summary>
    /// The program is started once per test run (ProgramFixture) and the job tests change it, so
    /// the start test sees it first, then the job tests, before the other classes change the
    /// libraries' statics under the running program.
    /// </summary>
    public class StartTestsFirst : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
        {
            return new DefaultTestCollectionOrderer().OrderTestCollections(collections)
                .OrderBy(c => c.DisplayName.EndsWith(typeof(StartTests).FullName) ? 0 : c.DisplayName.EndsWith("JobTests") ? 1 : 2);
        }
    }

    public class StartTests
    {
        [Fact]
        public void ProgramStartsWithTheDefaultProject()
        {
            ProgramFixture.Run(f => { });
            Assert.Empty(ProgramFixture.StartMessages);

            TreeView tree = ProgramFixture.Get<TreeView>("treeView1");
            Assert.Equal(1, tree.Nodes.Count);
            Assert.IsType<LEDScreen>(tree.Nodes[0].Tag);
            TreeNode program = tree.Nodes[0].Nodes[0];
            Assert.IsType<LEDProgram>(program.Tag);
            Assert.Equal(2, program.Nodes.Count);
            Assert.All(program.Nodes.Cast<TreeNode>(), n => Assert.IsAssignableFrom<Partition>(n.Tag));
            Assert.NotEmpty(program.Nodes[1].Text);

            // The last partition is selected and its page shown beside the tree.
            Assert.Same(program.Nodes[1], tree.SelectedNode);
            TabControl pages = ProgramFixture.Get<TabControl>("tabControl1");
            Assert.Equal(((IGetPropertyPageIndex)program.Nodes[1].Tag).GetPropertyPageIndex(), pages.SelectedIndex);

            string ready = LEDTools.Tools.GetMsgFunc("ready");
            Assert.False(string.IsNullOrEmpty(ready));
            Assert.Equal(ready, ProgramFixture.Get<ToolStripStatusLabel>("toolStripStatusLabelLocal").Text);
            Assert.Equal(ready, ProgramFixture.Get<ToolStripStatusLabel>("toolStripStatusLabelStatus").Text);
            Assert.NotEmpty(ProgramFixture.Get<ToolStripStatusLabel>("toolStripStatusLabelWifi").Text);
        }

        /// <summary>
        /// Writes the default project dft6.pj the program ships with, made by the program itself:
        /// a screen added as screen configuration adds one, its first program, a date/time and a
        /// clock partition side by side, packed as File > Save packs a project. Run only on demand:
        /// MAKE_DFT6=$PWD/pellania/dft6.pj xvfb-run -a dotnet test tests/Tests.csproj --filter MakeDefaultProject
        /// </summary>
        [MakeDefaultProjectFact]
        public void MakeDefaultProject()
        {
            ProgramFixture.OnDialog<FormConfiguration>(d =>
            {
                ProgramFixture.CallOn(d, "AddScreenClick", null, EventArgs.Empty);
                return DialogResult.OK;
            });
            ProgramFixture.Run(f =>
            {
                TreeView tree = ProgramFixture.Get<TreeView>("treeView1");
                for (int i = tree.Nodes.Count - 1; i >= 0; i--)
                {
                    (tree.Nodes[i].Tag as LEDScreen).Dispose();
                }
                ProgramFixture.Call("OnlineConfig", false);
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                ProgramFixture.Call("AddTimeClick", null, EventArgs.Empty);
                ProgramFixture.Call("AddWatchClick", null, EventArgs.Empty);
                ProgramFixture.Call("RightClick", null, EventArgs.Empty);
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
                ProgramFixture.Call("FullStretchClick", null, EventArgs.Empty);
                (tree.Nodes[0].Nodes[0].Tag as LEDProgram).IsPartitionOverlapped(LEDTools.Tools.GetMsgFunc);
                ProgramFixture.Call("PackProject", Environment.GetEnvironmentVariable("MAKE_DFT6"));
            });
            Assert.Single(ProgramFixture.LastMessages);
        }

        class MakeDefaultProjectFactAttribute : FactAttribute
        {
            public MakeDefaultProjectFactAttribute()
            {
                if (Environment.GetEnvironmentVariable("MAKE_DFT6") == null) Skip = "Set MAKE_DFT6 to the dft6.pj to write";
            }
        }
    }
}

extern alias demo;

using System;
using System.Windows.Forms;
using AxHBPlayCtrlLib;
using CSharpDemo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HBPlayCtrl.Tests
{
    public class DemoTests
    {
        [Fact]
        public void TheProgramStartsWithItsWindow()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                Application.DoEvents();
                Assert.True(form.Visible);
                Assert.Equal("C#Demo", form.Text);
            }
        }

        [Fact]
        public void ACallWithoutTheControlObjectIsRefused()
        {
            using (AxPBAV player = new AxPBAV())
            {
                var ex = Assert.Throws<demo::System.Windows.Forms.AxHost.InvalidActiveXStateException>(() => player.Play());
                Assert.Contains("Play", ex.Message);
            }
        }
    }
}

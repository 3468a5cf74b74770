/*
 * Checks that Start_Fun points the base path at the fixture folder, loads one factory, and
 * replaces the in-memory project list.
 */
using Xunit;

namespace oneKeyOK.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartLoadsSystemListsAndReadsProjectList()
        {
            using (var sys = new SysFileCopy())
            using (var form = new MainForm())
            {
                // A stale entry is added first, so the empty list afterwards shows that the list
                // was rebuilt and not added to.
                Cls_Public.arrProjectList.Add(new Cls_ProjectIndex());
                Assert.Equal("OK", form.Start_Fun());
                Assert.Equal(sys.Dir, Cls_Path.SysBasicPath);
                Assert.Single(Cls_Public.arrFactoryList);
                Assert.Empty(Cls_Public.arrProjectList);
            }
        }
    }
}

using System.IO;
using WindowRenamer;
using Xunit;

// Each MainForm rewrites WindowFinder.exe in the working folder, so no two may be built at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WindowRenamer.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartReplacesAStaleFinderWithTheEmbeddedOne()
        {
            File.WriteAllText("WindowFinder.exe", "stale");

            using (new MainForm())
            using (MemoryStream embedded = new MemoryStream())
            {
                typeof(MainForm).Assembly.GetManifestResourceStream("WindowRenamer.ReturnWindow.exe").CopyTo(embedded);
                Assert.Equal(embedded.ToArray(), File.ReadAllBytes("WindowFinder.exe"));
            }
        }
    }
}

using Aufgaben.Data;
using Xunit;

namespace Aufgaben.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void DataPathFollowsRegistry()
        {
            using (var folder = new TempDataFolder())
            {
                Assert.Equal(folder.Path, Settings.GetDataPath());
            }
        }
    }
}

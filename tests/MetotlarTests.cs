using System.Globalization;
using System.Threading;
using Xunit;

namespace Arıza_Takip_Otomasyonu
{
    public class MetotlarTests
    {
        [Fact]
        public void IlkHarfleriBuyutTurkceKulturle()
        {
            CultureInfo eski = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            Assert.Equal("İstanbul Arıza KAYDI", new metotlar().IlkHarfleriBuyut("istanbul arıza KAYDI"));
            Thread.CurrentThread.CurrentCulture = eski;
        }
    }
}

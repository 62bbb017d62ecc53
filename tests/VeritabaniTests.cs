/*
 * Tests veritabani against the SQLite-backed OleDb stub. xUnit creates a new instance for each
 * test, so the constructor deletes veritabani.mdb and rebuilds table ariza every time. Each test
 * therefore starts from the same two rows: (1, yazıcı) and (2, ekran).
 */
using System.Data;
using System.IO;
using Xunit;

namespace Arıza_Takip_Otomasyonu
{
    public class VeritabaniTests
    {
        veritabani vt;

        public VeritabaniTests()
        {
            File.Delete("veritabani.mdb");
            vt = new veritabani();
            vt.InsertveUpdateSorgusuCalistir("CREATE TABLE ariza (no INTEGER, konu TEXT)");
            // The multi-row VALUES list is SQLite syntax that the stub passes through unchanged.
            vt.InsertveUpdateSorgusuCalistir("INSERT INTO ariza VALUES (1, 'yazıcı'), (2, 'ekran')");
        }

        [Fact]
        public void InsertveUpdateSorgusuCalistirEtkilenenSatirlariVerir()
        {
            // The return value is the affected row count: 2 for the two-row insert, and 1 for the
            // update whose WHERE matches only row 3.
            Assert.Equal(2, vt.InsertveUpdateSorgusuCalistir("INSERT INTO ariza VALUES (3, 'fare'), (4, 'kasa')"));
            Assert.Equal(1, vt.InsertveUpdateSorgusuCalistir("UPDATE ariza SET konu = 'klavye' WHERE no = 3"));
        }

        [Fact]
        public void SelectSorgusuVeGetSorguSatirlariSiraylaVerir()
        {
            // SelectSorgusuCalistir and GetSorgu must both return the rows in query order, so the
            // descending sort puts "ekran" first.
            foreach (DataTable tablo in new[] { vt.SelectSorgusuCalistir("SELECT konu FROM ariza ORDER BY no DESC"), vt.GetSorgu("SELECT konu FROM ariza ORDER BY no DESC") })
            {
                Assert.Equal(2, tablo.Rows.Count);
                Assert.Equal("ekran", tablo.Rows[0]["konu"]);
                Assert.Equal("yazıcı", tablo.Rows[1]["konu"]);
            }
        }

        [Fact]
        public void ExecuteScalarSorgusuSayiyiMetinOlarakVerir()
        {
            // The scalar result comes back as the string "2", not as a number.
            Assert.Equal("2", vt.ExecuteScalarSorgusuCalistir("SELECT COUNT(*) FROM ariza"));
        }

        [Fact]
        public void DataReaderSorgusuCalisincaTrueVerir()
        {
            // This method reports only that the query ran, by returning true.
            Assert.True(vt.DataReaderSorgusuCalistir("SELECT * FROM ariza"));
        }

        [Fact]
        public void FlipDataSetSatirVeSutunlariCevirir()
        {
            vt.InsertveUpdateSorgusuCalistir("INSERT INTO ariza VALUES (3, 'fare')");
            DataSet ds = new DataSet();
            ds.Tables.Add(vt.SelectSorgusuCalistir("SELECT no, konu FROM ariza ORDER BY no"));

            // With three rows of (no, konu), the flip gives one row per source column and 1 + 3
            // columns: the column name, then each value as text.
            DataTable cevrik = vt.FlipDataSet(ds).Tables[0];

            Assert.Equal(2, cevrik.Rows.Count);
            Assert.Equal(4, cevrik.Columns.Count);
            Assert.Equal(new object[] { "no", "1", "2", "3" }, cevrik.Rows[0].ItemArray);
            Assert.Equal(new object[] { "konu", "yazıcı", "ekran", "fare" }, cevrik.Rows[1].ItemArray);
        }

        [Fact]
        public void HataliSorgudanSonraBaglantiKapanir()
        {
            // Each failing query must throw. The later calls then check that a failure does not
            // leave the shared connection unusable.
            Assert.ThrowsAny<System.Exception>(() => vt.InsertveUpdateSorgusuCalistir("INSERT INTO yok VALUES (1)"));
            Assert.ThrowsAny<System.Exception>(() => vt.SelectSorgusuCalistir("SELECT * FROM yok"));
            Assert.ThrowsAny<System.Exception>(() => vt.DataReaderSorgusuCalistir("SELECT * FROM yok"));
            Assert.ThrowsAny<System.Exception>(() => vt.ExecuteScalarSorgusuCalistir("SELECT * FROM yok"));
            // A query that matches no rows gives null rather than an empty string.
            Assert.Null(vt.ExecuteScalarSorgusuCalistir("SELECT no FROM ariza WHERE no = 9"));
            Assert.Equal("2", vt.ExecuteScalarSorgusuCalistir("SELECT COUNT(*) FROM ariza"));
        }
    }
}

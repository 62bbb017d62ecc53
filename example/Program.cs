/*
 * Runs a demo of the fault-tracking helpers against the database. It creates the arizalar table if
 * it is missing, adds two faults, prints each row and the row count, and then prints the table
 * with rows and columns swapped through FlipDataSet. It ends by calling the metotlar helpers:
 * capitalising a sentence, sending a fault e-mail, and sending a login notice with GetIp.
 */
using System;
using System.Data;

namespace Arıza_Takip_Otomasyonu
{
    class Program
    {
        static void Main()
        {
            veritabani vt = new veritabani();
            // IF NOT EXISTS lets the program run again on an existing database without failing on
            // the CREATE.
            vt.InsertveUpdateSorgusuCalistir("CREATE TABLE IF NOT EXISTS arizalar (konu TEXT, durum TEXT)");
            vt.InsertveUpdateSorgusuCalistir("INSERT INTO arizalar VALUES ('Yazıcı kağıt sıkıştırıyor', 'Açık')");
            vt.InsertveUpdateSorgusuCalistir("INSERT INTO arizalar VALUES ('Ekran titriyor', 'Kapalı')");

            DataTable tablo = vt.SelectSorgusuCalistir("SELECT konu, durum FROM arizalar");
            foreach (DataRow satir in tablo.Rows)
                Console.WriteLine(satir["konu"] + " - " + satir["durum"]);
            Console.WriteLine("Kayıt sayısı: " + vt.ExecuteScalarSorgusuCalistir("SELECT COUNT(*) FROM arizalar"));

            DataSet ds = new DataSet();
            // The same DataTable that was printed above goes into the DataSet, because FlipDataSet
            // reads its input from a DataSet.
            ds.Tables.Add(tablo);
            // Each source column becomes one printed row that starts with its column name, for
            // example "konu | Yazıcı kağıt sıkıştırıyor | Ekran titriyor".
            foreach (DataRow satir in vt.FlipDataSet(ds).Tables[0].Rows)
                Console.WriteLine(string.Join(" | ", satir.ItemArray));

            metotlar m = new metotlar();
            Console.WriteLine(m.IlkHarfleriBuyut("arıza kaydı açıldı"));
            m.e_mail_gonder("teknik@firma.example", "Arıza kaydı", "Yazıcı kağıt sıkıştırıyor.");
            m.GetIp("Giriş");
        }
    }
}

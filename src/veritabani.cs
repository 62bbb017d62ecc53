/*
 * Runs SQL text against an Access .mdb file in the process's current directory through the Jet OLE
 * DB provider. Each instance builds one connection when it is created, and its methods share it.
 * Most query methods run only when that connection is closed: they open it, run the command and
 * close it again in a finally block. If the connection is not closed they return false, null or 0
 * without running anything. FlipDataSet does not use the connection and only transposes tables.
 */
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace Arıza_Takip_Otomasyonu
{
    class veritabani
    {
        /// <summary>
        /// The path is read from the working directory at call time, so which file is used depends
        /// on where the process was started. The connection comes back unopened.
        /// </summary>
        public static OleDbConnection baglan()
        {
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.jet.OLEDB.4.0; Data Source=" + Directory.GetCurrentDirectory() + "\\veritabani.mdb");
            return conn;
        }

        /// <summary>
        /// This field initializer runs once per instance, so every method of one object shares this
        /// connection.
        /// </summary>
        private OleDbConnection baglanti = baglan();
        public bool DataReaderSorgusuCalistir(string sSorgu)
        {
            // If the connection is in any state other than Closed, nothing runs and the caller
            // gets false.
            if (baglanti.State == System.Data.ConnectionState.Closed)
            {
                baglanti.Open();
                try
                {
                    OleDbCommand cmd = new OleDbCommand(sSorgu, baglanti);
                    // The reader is closed at once and its rows are thrown away, so true only
                    // means the command ran without throwing.
                    OleDbDataReader reader = cmd.ExecuteReader();
                    reader.Close();
                    cmd.Dispose();
                    baglanti.Close();

                    return true;
                }
                finally
                {
                    // The finally block closes the connection even when the command throws, and
                    // the exception still reaches the caller.
                    baglanti.Close();
                }
            }
            else
                return false;
        }

        public string ExecuteScalarSorgusuCalistir(string sSorgu)
        {
            if (baglanti.State == System.Data.ConnectionState.Closed)
            {
                baglanti.Open();

                try
                {
                    OleDbCommand cmd = new OleDbCommand(sSorgu, baglanti);
                    // ExecuteScalar gives null when there is no result row, so the caller sees the
                    // same null as in the not-closed case.
                    string key = cmd.ExecuteScalar()?.ToString();
                    cmd.Dispose();
                    baglanti.Close();
                    return key;
                }
                finally
                {
                    baglanti.Close();
                }
            }
            else
                return null;
        }
        public System.Data.DataTable SelectSorgusuCalistir(string sSorgu)
        {
            if (baglanti.State == System.Data.ConnectionState.Closed)
            {
                baglanti.Open();
                try
                {
                    OleDbDataAdapter adptr = new OleDbDataAdapter(sSorgu, baglanti);
                    adptr.SelectCommand.ExecuteNonQuery();
                    DataTable tbl = new DataTable();
                    adptr.Fill(tbl);
                    baglanti.Close();
                    return tbl;
                }
                finally
                {
                    baglanti.Close();
                }
            }
            else
                return null;
        }
        public int InsertveUpdateSorgusuCalistir(string sorgu)
        {
            if (baglanti.State == System.Data.ConnectionState.Closed)
            {
                baglanti.Open();
                try
                {
                    OleDbCommand cmd = new OleDbCommand(sorgu, baglanti);
                    cmd.CommandType = CommandType.Text;
                    // ExecuteNonQuery returns the count of affected rows, so a 0 can mean either
                    // no match or a skipped run.
                    int deg = cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    baglanti.Close();
                    return deg;
                }
                finally
                {
                    baglanti.Close();
                }
            }
            else
                return 0;
        }
        public DataTable GetSorgu(string sqlsorgu)
        {
            DataTable tb = new DataTable();
            // There is no state check here; Fill opens a closed connection itself and closes it
            // again afterwards.
            OleDbDataAdapter ds = new OleDbDataAdapter(sqlsorgu, baglanti);
            ds.Fill(tb);
            return tb;
        }
        /// <summary>
        /// Each table is transposed into a new DataSet. For example, columns A and B with 3 rows
        /// become 2 rows with 4 columns named "0" to "3". Column "0" holds "A" or "B", and columns
        /// "1" to "3" hold that column's values from rows 0 to 2.
        /// </summary>
        public System.Data.DataSet FlipDataSet(System.Data.DataSet my_DataSet)
        {
            System.Data.DataSet dataset_flipped = new System.Data.DataSet();

            foreach (System.Data.DataTable my_Table in my_DataSet.Tables)
            {
                System.Data.DataTable my_New_Table = new System.Data.DataTable();

                //loop through the number of rows in the passed in DataSet
                for (int i = 0; i <= my_Table.Rows.Count; i++)
                {
                    // The loop runs Rows.Count + 1 times, which adds one column for each source
                    // row plus column 0 for the column name.
                    my_New_Table.Columns.Add(i.ToString());
                }
                //outerloop thru all columns in table
                for (int x = 0; x < my_Table.Columns.Count; x++)
                {
                    System.Data.DataRow my_Row = my_New_Table.NewRow();
                    my_Row[0] = my_Table.Columns[x].ToString();

                    //innerloop thru all rowsof each column
                    for (int y = 1; y <= my_Table.Rows.Count; y++)
                    {
                        // The index is shifted by one because column 0 of the new row already
                        // holds the column name.
                        my_Row[y] = my_Table.Rows[y - 1][x];
                    }
                    my_New_Table.Rows.Add(my_Row);
                }

                //add the new DataTable to our new flipped DataSet
                dataset_flipped.Tables.Add(my_New_Table);
            }
            return dataset_flipped;
        }

    }

}

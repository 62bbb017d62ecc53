// Stand-in for Microsoft's Jet OLE DB provider: the OleDb classes that veritabani calls, run on SQLite (Mono.Data.Sqlite).
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    class OleDbConnection
    {
        public SqliteConnection sqlite;

        public OleDbConnection(string baglantiCumlesi)
        {
            // The stub keeps only the text after "Data Source=" as a SQLite file path and drops
            // the rest of the connection string, including the provider, which the real
            // OleDbConnection uses to choose the OLE DB provider.
            string dosya = baglantiCumlesi.Substring(baglantiCumlesi.IndexOf("Data Source=") + 12);
            sqlite = new SqliteConnection("Data Source=" + dosya.Replace('\\', Path.DirectorySeparatorChar));
        }

        public ConnectionState State { get { return sqlite.State; } }
        public void Open() { sqlite.Open(); }
        public void Close() { sqlite.Close(); }
    }

    class OleDbCommand
    {
        public SqliteCommand sqlite;

        public OleDbCommand(string sorgu, OleDbConnection baglanti)
        {
            sqlite = new SqliteCommand(sorgu, baglanti.sqlite);
        }

        public CommandType CommandType { get { return sqlite.CommandType; } set { sqlite.CommandType = value; } }
        public OleDbDataReader ExecuteReader() { return new OleDbDataReader(sqlite.ExecuteReader()); }
        public object ExecuteScalar() { return sqlite.ExecuteScalar(); }
        public int ExecuteNonQuery() { return sqlite.ExecuteNonQuery(); }
        public void Dispose() { sqlite.Dispose(); }
    }

    class OleDbDataReader
    {
        SqliteDataReader sqlite;

        public OleDbDataReader(SqliteDataReader okuyucu) { sqlite = okuyucu; }
        public void Close() { sqlite.Close(); }
    }

    class OleDbDataAdapter
    {
        SqliteDataAdapter sqlite;

        public OleDbDataAdapter(string sorgu, OleDbConnection baglanti)
        {
            SelectCommand = new OleDbCommand(sorgu, baglanti);
            sqlite = new SqliteDataAdapter(SelectCommand.sqlite);
        }

        public OleDbCommand SelectCommand { get; }
        public int Fill(DataTable tablo) { return sqlite.Fill(tablo); }
    }
}

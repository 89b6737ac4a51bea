// Part of the stand-in for the Jet/ACE OLE DB provider over SQLite (see JetOleDb.cs): Jet's
// compaction (JRO, Jet Replication Objects, JetEngine.CompactDatabase) for an SQLite file under the
// Access name: the source is written compacted to the destination (SQLite's VACUUM INTO). Only the
// member the program calls (AccessDataBase.Compact).
using System;
using System.Data.OleDb;
using System.IO;
using Mono.Data.Sqlite;

namespace JRO
{
    public class JetEngineClass
    {
        /// <summary>Writes the database SourceConnection names, compacted, to the new file Destconnection names.</summary>
        public virtual void CompactDatabase(string SourceConnection, string Destconnection)
        {
            string src = JetEngine.FilePath(SourceConnection);
            string dst = JetEngine.FilePath(Destconnection);
            if (!File.Exists(src)) throw new OleDbException("Could not find file '" + src + "'.", null);
            if (File.Exists(dst)) throw new OleDbException("Database already exists.", null);
            var b = new SqliteConnectionStringBuilder();
            b.DataSource = src;
            b.FailIfMissing = true;
            using (var c = new SqliteConnection(b.ConnectionString))
            {
                c.Open();
                using (SqliteCommand cmd = c.CreateCommand())
                {
                    cmd.CommandText = "VACUUM INTO $dst";
                    cmd.Parameters.Add(new SqliteParameter("$dst", dst));
                    try { cmd.ExecuteNonQuery(); }
                    catch (SqliteException e) { throw JetEngine.Wrap(e); }
                }
            }
        }
    }
}

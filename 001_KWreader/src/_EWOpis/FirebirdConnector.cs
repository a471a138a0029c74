/*
 * Wraps one Firebird connection built from connection-string settings, with calls to test it, open
 * it on demand, run query text into a data reader and close it. The parameterless constructor uses
 * fixed settings and opens at once. The other constructor only builds the connection and leaves
 * opening to Open, testConnection or executeSelectQuery.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace KW_reader._EWOpis
{
    public class FirebirdConnector
    {
        private FbConnection conn;
        private FbConnectionStringBuilder cs;

        public FirebirdConnector()
        {
            cs = new FbConnectionStringBuilder();
            cs.DataSource = "db-host.example";
            cs.Database = @"d:\bazy\241201_3_v1\EWOPIS\testy\2412014t.fdb";
            cs.UserID = "SYSDBA";
            cs.Password = "<password>";
            cs.Charset = "WIN1250";
            cs.Pooling = false;
            conn = new FbConnection(cs.ToString());
            Open();
        }

        public FirebirdConnector(string host, string database, string user, string password, string charset,
            bool pooling = false)
        {
            cs = new FbConnectionStringBuilder();
            cs.DataSource = host;
            cs.Database = database;
            cs.UserID = user;
            cs.Password = password;
            cs.Charset = charset;
            cs.Pooling = pooling;
            conn = new FbConnection(cs.ToString());
        }

        public bool testConnection()
        {
            // An already open connection counts as working and is left open. Otherwise it is
            // opened and closed again as a probe, and any failure is shown in a message box and
            // returns false.
            conn = getConnection();
            try
            {
                if (conn.State == System.Data.ConnectionState.Open) return true;
                Console.WriteLine("stan polaczenia przed open = " + conn.State);
                conn.Open();
                Console.WriteLine("stan polaczenia po open= " + conn.State);
                conn.Close();
                Console.WriteLine("stan polaczenia po close= " + conn.State);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Błąd połączenia, sprawdź parametry.\nSzczegóły:\n" + e.Message);
                return false;
            }
        }

        public string getConnectionName()
        {
            return cs.DataSource + "\nUżytkownik: " + cs.UserID + "\n" + cs.Database;
        }


        public FbConnection getConnection()
        {
            return conn;
        }
        

        public FbDataReader executeSelectQuery(String query)
        {
            try
            {
                var command = new FbCommand();
                command.CommandText = query;
                command.Connection = conn;
                // Opening here lets a query run even if nothing opened the connection before, and
                // the connection stays open because the returned reader reads through it. Null
                // means opening failed or the command threw, and a thrown error is logged.
                if (Open())
                    return command.ExecuteReader();

                return null;
            }
            catch (Exception e)
            {
                AppTools.addLogError(e.Message);
            }
            return null;
        }

        

        /// <summary>
        /// Returns true only when the state is Open afterwards. Exceptions from opening are
        /// swallowed and reported as false.
        /// </summary>
        public bool Open()
        {
            try
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    return true;
                }

                conn.Open();
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Close()
        {
            try
            {
                conn.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Closes the connection when the object is finalized, and Close swallows any error.
        /// </summary>
        ~FirebirdConnector()
        {
            Close();
        }
    }
}

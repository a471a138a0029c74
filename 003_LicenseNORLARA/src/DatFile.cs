/*
 * Keeps a run log for a licensed application in a binary file: the application name, the allowed
 * number of runs, the current count and one timestamp per run. The constructor captures the file's
 * creation and last-write times and then loads the contents with readDatFile. isValid judges the
 * loaded state against an expected application name and the clock, and dodajUruchomienie records
 * one more run and rewrites the whole file through saveDatFile. Every field except the license
 * type and the marker string is stored as hexadecimal text of its UTF-16 bytes, so reading must
 * follow the exact order in which saveDatFile writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LicenseNORLARA
{
    public class DatFile
    {
        /// <summary>
        /// Set by the constructor; generateNewFile replaces a blank path with lic.dat before
        /// saving.
        /// </summary>
        private string filePath;
        private string licenseType;
        private string appNameDat;
        /// <summary>
        /// A limit of 9999 switches off the run-count checks in isValid.
        /// </summary>
        private int maxUruchomien;
        private int aktualnieUruchomien = 0;
        /// <summary>
        /// One timestamp per recorded run, in recording order; isValid expects its length to equal
        /// aktualnieUruchomien.
        /// </summary>
        List<DateTime> datyLista;
        DateTime dataUtworzeniaPliku;
        DateTime dataOstatniegoZapisuPliku;
        /// <summary>
        /// Timestamps are stored with whole-second precision, so fractions of a second are lost in
        /// a save and read round trip.
        /// </summary>
        private readonly string formatDaty = "dd.MM.yyyy H:mm:ss";
        private bool isSet = false;

        /// <summary>
        /// File times are captured before reading, so they reflect the file as it was on disk when
        /// the object was built. The result of readDatFile is ignored, so fields not reached by a
        /// failed read keep their defaults, such as a count of 0 and an empty list.
        /// </summary>
        public DatFile(string path, string typ="", int maxuruch=10) {
            filePath = path;
            licenseType = typ;
            datyLista = new List<DateTime>();
            dataUtworzeniaPliku = File.GetCreationTime(filePath);
            dataOstatniegoZapisuPliku = File.GetLastWriteTime(filePath);
            maxUruchomien = maxuruch;
            readDatFile(filePath);
        }
        
        /// <summary>
        /// tworzy nowy plik dat z parametrami w programie
        /// </summary>
        /// <param name="_appName">nazwa aplikacji</param>
        /// <param name="_maxUruchomien">maksymalna liczba uruchomień</param>
        public bool generateNewFile( string _appName, int _maxUruchomien)
        {
            // A null or blank path falls back to lic.dat in the current working directory.
            if (filePath == null || filePath.Trim().Equals(""))
                filePath = "lic.dat";
            // Only an existing file is deleted, has its counters reset and gets _maxUruchomien
            // applied; for a new file the values already held by the object are written.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
                maxUruchomien = _maxUruchomien;
                aktualnieUruchomien = 0;
                datyLista = new List<DateTime>();
                dataUtworzeniaPliku = DateTime.Now;
                dataOstatniegoZapisuPliku = DateTime.Now;
            }
            return saveDatFile(_appName);
        }

        public bool saveDatFile(string _appName=null) {
            try
            {
                // FileMode.Create truncates any existing file, so every save rewrites the whole
                // record.
                using (BinaryWriter writer = new BinaryWriter(new FileStream(filePath, FileMode.Create)))
                {
                    // BinaryWriter prefixes each string with its length, which is what lets
                    // readDatFile pull the values back one by one with ReadString.
                    writer.Write(licenseType??"Undefined");
                    writer.Write(ToHexString(_appName));
                    // Numbers go through ToString before hex encoding; for example 10 becomes the
                    // UTF-16 bytes 31 00 30 00 and is written as 31003000.
                    writer.Write(ToHexString(maxUruchomien.ToString()));
                    Console.WriteLine("maxUruchomien:" + maxUruchomien);
                    // The marker is written as plain text and checked by readDatFile to detect a
                    // file that does not follow this layout.
                    writer.Write("#URUCHOMIENIA");
                    writer.Write(ToHexString(aktualnieUruchomien.ToString()));
                    // One entry per run follows the counter; readDatFile reads as many entries as
                    // the counter says, so the counter and the list must stay in step.
                    foreach (DateTime d in datyLista)
                    {
                        writer.Write(ToHexString(d.ToString(formatDaty)));
                    }
                }
            }
            catch (Exception e)
            {
                // Any IO or encoding error, including a null _appName rejected by
                // Encoding.GetBytes, is logged and turned into false.
                Console.WriteLine(" === Exception: " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The parameter shadows the field, so the file read here can differ from the one
        /// saveDatFile later writes. Parsed dates are appended to the existing list rather than
        /// replacing it.
        /// </summary>
        public bool readDatFile(string filePath) { 
            try
            {
                using (BinaryReader reader = new BinaryReader(new FileStream(filePath, FileMode.Open)))
                {
                    licenseType = reader.ReadString();
                    appNameDat = FromHexString(reader.ReadString());
                    // If the value is not a number, TryParse leaves maxUruchomien at 0.
                    Int32.TryParse(FromHexString(reader.ReadString()), out maxUruchomien);
                    // A missing marker stops reading with false, keeping the license type, name
                    // and limit already read.
                    if (reader.ReadString() != "#URUCHOMIENIA")
                        return false;   // Read "URUCHOMIENIA"
                    string counter = reader.ReadString();
                    // If the counter does not parse, the count becomes 0, no dates are read and
                    // the method still returns true.
                    if (Int32.TryParse(FromHexString(counter), out aktualnieUruchomien)) {
                        
                        for (int i = 0; i < aktualnieUruchomien; ++i)
                        {
                            // ParseExact with a null provider uses the current culture; a date
                            // that does not match formatDaty throws and lands in the catch below.
                            datyLista.Add(DateTime.ParseExact(FromHexString(reader.ReadString()), formatDaty, null));
                                
                        }    
                            
                    }
                    
                }
            }catch (Exception e)
            {
                // Exceptions, such as a missing file or a file shorter than the counter implies,
                // are logged and turned into false.
                Console.WriteLine("jakis inny błąd\n" + e.Message);
                return false;
            }
            return true;
        }

        public void dodajUruchomienie() {
            dodajWpis();         
        }

        /// <summary>
        /// Increments the count and adds the current time together, keeping the count equal to the
        /// list length that isValid checks, then saves at once so the run is on disk before the
        /// caller continues.
        /// </summary>
        private void dodajWpis() {
            aktualnieUruchomien++;
            datyLista.Add(DateTime.Now);
            Console.WriteLine("dodano uruchomienie");
            saveDatFile(appNameDat);
        }


        /// <summary>
        /// Runs the checks in order and stops at the first failure, which shows a message box and
        /// returns false.
        /// </summary>
        public bool isValid(string LicAppName) {

            // Names are compared after trimming; a null name from the file never matches, because
            // appNameDat?.Trim() is then null.
            if (LicAppName.Trim() != appNameDat?.Trim())
            {
                Console.WriteLine("-----sprawdzenie nazwy aplikacji----");
                Console.WriteLine("|:" + LicAppName + ":||:" + appNameDat + ":|");
                Console.WriteLine();
                System.Windows.Forms.MessageBox.Show("Niewłaściwy plik lic.dat dla tej aplikacji", "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                return false;
            }
            
            if (maxUruchomien != 9999) //sprawdza wg liczby uruchomien jesli nie jest unlimited
            {
                // Equality still passes: with a limit of 10 and 10 recorded runs the check
                // succeeds and the caller records run 11, which fails on the next start.
                if (aktualnieUruchomien > maxUruchomien)
                {
                    Console.WriteLine("-----sprawdzenie  altualne uruch > max uruch??----");
                    Console.WriteLine(aktualnieUruchomien);
                    Console.WriteLine(maxUruchomien);
                    System.Windows.Forms.MessageBox.Show("Liczba uruchomień przekroczona", "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                    return false;
                }
                // A count that differs from the number of stored dates means the counter and the
                // list no longer describe the same runs.
                if (datyLista.Count != aktualnieUruchomien) {
                    Console.WriteLine("--- sprawdzenie ilosci dat i aktualnych uuchomień------");
                    Console.WriteLine(datyLista.Count);
                    Console.WriteLine(aktualnieUruchomien);
                    System.Windows.Forms.MessageBox.Show("Liczba uruchomień przekroczona", "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                    return false;
                }
            }
            // Compares the file's last-write time with the latest recorded run, exact to the tick;
            // an empty list compares against DateTime.MinValue.
            if (dataOstatniegoZapisuPliku.Equals(datyLista.LastOrDefault()))
            {
                Console.WriteLine("--sprawdzenie daty utworzenia pliku z datą ostatniego uruchomienia-------");
                Console.WriteLine(dataOstatniegoZapisuPliku.ToString(formatDaty));
                Console.WriteLine(datyLista.LastOrDefault().ToString(formatDaty));
                System.Windows.Forms.MessageBox.Show("Sprawdź poprawność daty i godziny", "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                return false;
            }
            // A last-write time later than now means the system clock is behind the file's own
            // timestamp.
            if (dataOstatniegoZapisuPliku > DateTime.Now) {
                Console.WriteLine("--sprawdzenie daty utworzenia pliku z datą ostatniego uruchomienia-------");
                Console.WriteLine(dataOstatniegoZapisuPliku.ToString(formatDaty));
                Console.WriteLine(DateTime.Now.ToString(formatDaty));
                System.Windows.Forms.MessageBox.Show("Sprawdź poprawność daty", "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a multi-line dump of every field for diagnostics; dates here use the default
        /// DateTime format rather than formatDaty.
        /// </summary>
        public override string ToString() {
            string dump = "";
            dump += "\nfilePath: " + filePath;
            dump += "\nlicenseType: " + licenseType;
            dump += "\nappName: " + appNameDat;
            dump += "\nmaxUchuchomien: " + maxUruchomien;
            dump += "\naktualnieUruchomien: " + aktualnieUruchomien;
            dump += "\ndataUtworzeniaPliku: " + dataUtworzeniaPliku;
            dump += "\ndataOstatniegoZapisuPliku: " + dataOstatniegoZapisuPliku;
            dump += "\nformatDaty: " + formatDaty;
            dump += "\ndatyLista: " ;
            foreach (DateTime dateTime in datyLista)
            {
                // IndexOf returns the first matching position, so equal timestamps print with the
                // same index.
                dump += "\nitem " + datyLista.IndexOf(dateTime) + ": " + dateTime;
            }



            return dump;
        }
        /// <summary>
        /// Reverses ToHexString: each pair of hex digits becomes one byte and the bytes are decoded
        /// as UTF-16 little-endian, so 31003000 gives "10". A trailing odd digit is dropped by the
        /// integer halving of the length, and a non-hex pair throws FormatException.
        /// </summary>
        private static string FromHexString(string hexString)
        {
            var bytes = new byte[hexString.Length / 2];
            for (var i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }

            return System.Text.Encoding.Unicode.GetString(bytes);

        }
        /// <summary>
        /// Encodes every character as its UTF-16 little-endian bytes, two uppercase hex digits per
        /// byte, so each character takes four hex digits.
        /// </summary>
        private static string ToHexString(string str)
        {
            var sb = new System.Text.StringBuilder();

            var bytes = System.Text.Encoding.Unicode.GetBytes(str);
            foreach (var t in bytes)
            {
                sb.Append(t.ToString("X2"));  // hex format
            }
            return sb.ToString();
        }



    }
}

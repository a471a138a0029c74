/*
 * Validates a license file against the running application and this computer, then hands off to
 * DatFile for the per-run count. The constructor settles the license path, asking the user when
 * the default file is missing. checkLicense reads the fields, rejects fixed signature values,
 * compares the stored hex signature with a string rebuilt from the fields and the caller's names
 * and base code, then checks the expiry date and a machine ID hashed from environment variables.
 * Only when every check passes does it open lic.dat beside the license file, validate it and
 * record one more run; failures reach the user as message boxes.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace LicenseNORLARA
{
    public class LicenseChecker
    {
        /// <summary>
        /// Stays null when the user cancels the file dialog; checkLicense then reports a missing
        /// file.
        /// </summary>
        private readonly string licenseFilePath;
        private string licFileType;
        private string licFileAppName;
        private string licFileAppUser; 
        private string licFileAppDateValidUntil;
        private string licFileAppHex;
        private string licFileMachineName;
        private string licFileMachineID;

     


        /// <summary>
        /// Looks for License.lic relative to the current working directory before asking the user.
        /// </summary>
        public LicenseChecker()
        {
            licenseFilePath = "License.lic";
            if (!System.IO.File.Exists(licenseFilePath))
            {
                showInfoMessage("Nie znaleziono pliku licencji \nWskaż położenie pliku.", "Brak licencji");
                // Cancelling the dialog leaves the path null, which File.Exists treats as missing.
                licenseFilePath = getLicenseOpenPath();
            }
        }


        /// <summary>
        /// Zwraca typ licencji jesli plik istnieje
        /// </summary>
        public string getTypeOfLicense() {
            // Returns the fallback text until checkLicense has read a file, even if the file
            // exists.
            return licFileType ?? "Brak Licencji";
        }

        /// <summary>
        /// Sprawdza parametry licencji
        /// </summary>
        /// <returns>True jesli licencja w porządku</returns>
        public bool checkLicense(string appName, string appBaseCode, string banedHex = "")   //-odczyt 
        {

            // Checked first so that a missing or cancelled path gives a clear message rather than
            // an exception.
            if (!System.IO.File.Exists(licenseFilePath))
            {
                showInfoMessage("Brak pliku licencji!", "Brak licencji");
                return false;
            }

            try
            {
                // The file holds six length-prefixed strings in this fixed order: type,
                // application name, user, expiry date, machine ID and the hex signature; reading
                // out of order shifts every value.
                using (System.IO.BinaryReader br = new System.IO.BinaryReader(System.IO.File.Open(licenseFilePath, System.IO.FileMode.Open)))
                {
                    licFileType = br.ReadString();
                    licFileAppName = br.ReadString();
                    licFileAppUser = br.ReadString();
                    licFileAppDateValidUntil = br.ReadString();
                    licFileMachineID = br.ReadString();
                    licFileAppHex = br.ReadString();
 //********************************************************************
                    //sprawdzenie bannowanych licencji
                    if(licFileAppHex == "50006F00640073007400610077006F00770061003B004B0057005F007200650061006400650072003B00610061003300360039003800320037002D0039003000630036002D0034003800360032002D0039003900390065002D006400340034006100330066003500340061006300350039003B00470045004F005200450053003B00310038002E00300038002E0032003000310038003B00330062003000360030003400350063006600300031003300320039003300350063003300330062003900350039003700630038006300650038003100610039003B00")
                        return false;

                    // Each of these fixed hex values is rejected outright, before any other check
                    // and without a message to the user.
                    if (licFileAppHex == "50006F00640073007400610077006F00770061003B004B0057005F0063006F006C006C006500630074006F0072003B00620030006200610037006300640061002D0038003800320062002D0034006600310065002D0038006400350030002D006300630063003000330036003300350034006500330034003B00470045004F005200450053003B00320032002E00300038002E0032003000310038003B00660030006300660036006300660030003800390034006100370031003900300034006200640033003900340034003200300031006300620066003800610039003B00")
                        return false;

                    if (licFileAppHex == "50006F00640073007400610077006F00770061003B004B0057005F007200650061006400650072003B00610061003300360039003800320037002D0039003000630036002D0034003800360032002D0039003900390065002D006400340034006100330066003500340061006300350039003B00470045004F005200450053003B00310038002E00300038002E0032003000310038003B00330062003000360030003400350063006600300031003300320039003300350063003300330062003900350039003700630038006300650038003100610039003B00")
                        return false;

                    if (licFileAppHex == "50006F00640073007400610077006F00770061003B004B0057005F0063006F006C006C006500630074006F0072003B00620030006200610037006300640061002D0038003800320062002D0034006600310065002D0038006400350030002D006300630063003000330036003300350034006500330034003B00470045004F005200450053003B00310038002E00300038002E0032003000310038003B00330062003000360030003400350063006600300031003300320039003300350063003300330062003900350039003700630038006300650038003100610039003B00")
                        return false;

                    if (licFileAppHex == "50006F00640073007400610077006F00770061003B004B0057005F0063006F006C006C006500630074006F0072003B00620030006200610037006300640061002D0038003800320062002D0034006600310065002D0038006400350030002D006300630063003000330036003300350034006500330034003B00470045004F005200450053003B00310031002E00300038002E0032003000310038003B00610039003200380038003200630031003500350039006400610035003400350032006100640061006100620036003200370036003200380039003500390063003B00")
                        return false;

                    if (licFileAppHex == "50006F00640073007400610077006F00770061003B004B0057005F007200650061006400650072003B00610061003300360039003800320037002D0039003000630036002D0034003800360032002D0039003900390065002D006400340034006100330066003500340061006300350039003B00470045004F005200450053003B00310031002E00300038002E0032003000310038003B00610039003200380038003200630031003500350039006400610035003400350032006100640061006100620036003200370036003200380039003500390063003B00")
                        return false;

                    if (licFileAppHex == "50006F00640073007400610077006F00770061003B004B0057005F0063006F006C006C006500630074006F0072003B00620030006200610037006300640061002D0038003800320062002D0034006600310065002D0038006400350030002D006300630063003000330036003300350034006500330034003B00470045004F005200450053003B00310031002E00300038002E0032003000310038003B00660038006600650063003400390039003000630031003500330065006500300034003100350062003100390066006100340062003600360064003900380065003B00")
                        return false;

                    if (licFileAppHex == "50006F00640073007400610077006F00770061003B004B0057005F007200650061006400650072003B00610061003300360039003800320037002D0039003000630036002D0034003800360032002D0039003900390065002D006400340034006100330066003500340061006300350039003B00470045004F005200450053003B00310031002E00300038002E0032003000310038003B00660038006600650063003400390039003000630031003500330065006500300034003100350062003100390066006100340062003600360064003900380065003B00")
                        return false;

                    if (licFileAppHex == "50006F00640073007400610077006F00770061003B004B0057005F007200650061006400650072003B00610061003300360039003800320037002D0039003000630036002D0034003800360032002D0039003900390065002D006400340034006100330066003500340061006300350039003B00470045004F005200450053003B00310031002E00300038002E0032003000310038003B00630032003100300063003400360036003800310063006100620061003000330031003400320065006300390064003300350030006100320062003000370064003B00")
                        return false;

                    // sprawdzanie bannowanych licencji
                    if (banedHex!="") {
                        // The caller can reject one more signature through banedHex; the default
                        // empty string skips this check.
                        if (licFileAppHex == banedHex)
                            return false;
                    }


                    //sprawdza czy hex istnieje
                    if (licFileAppHex == "")
                        return false;

                    //******sprawdza poprawnosc podpisu pliku lic
                    string bladLicencji = "";
                    // The signature must equal the hex form of the file's fields joined by ';'
                    // with a trailing ';', except that the base code comes from the caller. For
                    // type T, name N, code C, user U, date V and ID M the expected text is
                    // T;N;C;U;V;M; so any edited field or another base code fails here.
                    if (licFileAppHex != ToHexString(licFileType + ";" + licFileAppName + ";" + appBaseCode + ";" + licFileAppUser + ";" + licFileAppDateValidUntil + ";" + licFileMachineID + ";"))
                    {
                        bladLicencji = "Nieprawodłowy ciag bitów w pliku licencji";
                        showInfoMessage(bladLicencji, "Błąd licencji");
                        return false;
                    }

                    //**sprawdza poprawność wg aplikacji
                    if (licFileAppHex != ToHexString(licFileType + ";" + appName + ";" + appBaseCode + ";" + licFileAppUser + ";" + licFileAppDateValidUntil + ";" + licFileMachineID + ";"))
                    {
                        // The second comparison uses the caller's appName, so together with the
                        // first it requires the name in the file to equal appName exactly, with no
                        // trimming.
                        bladLicencji = "Nieprawodłowy ciag bitów w pliku licencji";
                        showInfoMessage(bladLicencji, "Błąd licencji");
                        return false;
                    }

                    //licFileAppHex sa pojedyncze bajty zlepione - zamieniamy
                    string licBitsOdHex = FromHexString(licFileAppHex);
                    // z pojedynczych bajtów skladamy stringa i liste stringow

                    string[] licBitsStr = licBitsOdHex.Split(';');

                    // Splitting the decoded signature on ';' gives the fields in signature order
                    // plus an empty last element after the trailing ';', so index 2 is the base
                    // code, 4 the date and 5 the machine ID; a field containing ';' would shift
                    // these indices.
                    if (licFileAppDateValidUntil != licBitsStr[4])
                    {
                        bladLicencji = "Nieprawodłowy ciag bitów w pliku licencji";
                        showInfoMessage(bladLicencji, "Błąd licencji");
                        return false;
                    }

                    if (appBaseCode != licBitsStr[2])
                    {
                        bladLicencji = "Licencja na inny program!";
                        showInfoMessage(bladLicencji, "Błąd licencji");
                        return false;
                    }

                    // The expiry must be exactly dd.MM.yyyy; any other form throws and is reported
                    // by the catch below.
                    DateTime dataWaznoscLicencji = DateTime.ParseExact(licFileAppDateValidUntil, "dd.MM.yyyy", null);


                    // Comparing with today's date keeps the license valid through the whole of its
                    // expiry day.
                    if (dataWaznoscLicencji < DateTime.Today)
                    {
                        bladLicencji = "Licencja na aplikację wygasła";
                        showInfoMessage(bladLicencji, "Błąd licencji");
                        return false;
                    }


                    // The machine ID is recomputed from this computer's environment on every
                    // check, so a license issued for another computer, or after a change of name
                    // or processor data, fails.
                    if (GenerateMachineID() != licBitsStr[5])
                    {
                        bladLicencji = "Licencja wygenerowana dla innej maszyny";
                        showInfoMessage(bladLicencji, "Błąd licencji");
                        return false;
                    }



                    // lic.dat is looked up in the license file's directory, not the working
                    // directory; the path is joined with a Windows backslash.
                    string pathKatalogLicencji = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(licenseFilePath));

                    
                    
                    // sprawdza poprawność z plikiem dat
                    string datFilePath = pathKatalogLicencji + @"\lic.dat";
                    // DatFile reads lic.dat in its constructor while the license file is still
                    // open; a missing lic.dat leaves it with no application name, so isValid fails
                    // on the name check.
                    DatFile datFile = new DatFile(datFilePath);
                    if (datFile.isValid(appName))
                    {
                        // A run is counted only after all checks pass, and it is saved before true
                        // is returned.
                        datFile.dodajUruchomienie();
                        return true;
                    }
                    else
                    {
                        return false;
                    }



                }
            }
            catch (Exception e)
            {
                // Any exception in reading or parsing, such as a truncated file, a bad date or too
                // few signature parts, is shown to the user and counted as failure.
                showInfoMessage("Błąd licencji!\n"+ e.Message, "Brak licencji");
                return false;
            }




        }

        /// <summary>
        /// Shows only the first four fields; the machine ID and signature are not read. A missing
        /// file or any read error leaves the method silent.
        /// </summary>
        public void showLicenseInfo()
        {
            if (!System.IO.File.Exists(licenseFilePath))
                return;

            try
            {
                //***********PRINT LIC INFO**************
                string licInfo = "Informacja o licencji:";
                using (System.IO.BinaryReader br = new System.IO.BinaryReader(System.IO.File.Open(licenseFilePath, System.IO.FileMode.Open)))
                {
                    string licFileType1 = br.ReadString();
                    string licFileAppName1 = br.ReadString();
                    string licFileAppUser1 = br.ReadString(); ;
                    string licFileAppDateValidUntil1 = br.ReadString(); ;

                    licInfo += "\n Nazwa oprogramowania: " + licFileAppName1;
                    licInfo += "\n Użytkownik: \t" + licFileAppUser1;
                    licInfo += "\n Licencja ważna do: \t" + licFileAppDateValidUntil1;

                    licInfo += "\n\nWydano przez:" +
                               "\nPrzykładowy Wydawca \nOprogramowania";
                    MessageBox.Show(licInfo, "Informacje o Licencji", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }   
            }
            catch (Exception)
            {}

        }
        /// <summary>
        /// Concatenates the decimal value of each byte with no separator, so {1, 23} and {12, 3}
        /// both give "123".
        /// </summary>
        private static string printByteArray(byte[] bArray){
            string tmpString="";
            foreach (byte b in bArray) {
                tmpString += b;
            }
            return tmpString;
            
        }
        /// <summary>
        /// Same decoding as in DatFile: each hex pair becomes a byte and the bytes are read as
        /// UTF-16 little-endian.
        /// </summary>
        private static string FromHexString(string hexString) {
            var bytes = new byte[hexString.Length / 2];
            for (var i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }

            return System.Text.Encoding.Unicode.GetString(bytes);
        }
        /// <summary>
        /// Produces four uppercase hex digits per character, the form the stored signature must
        /// match.
        /// </summary>
        private static string ToHexString(string str)
        {
            var sb = new StringBuilder();

            var bytes = System.Text.Encoding.Unicode.GetBytes(str);
            foreach (var t in bytes)
            {
                sb.Append(t.ToString("X2"));  // hex format
            }
            return sb.ToString();
        }
        /// <summary>
        /// Shows a modal open dialog filtered to .lic files with License.lic proposed; only OK or
        /// Yes returns the chosen path, anything else returns null.
        /// </summary>
        private string getLicenseOpenPath()
        {
            System.Windows.Forms.OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog();
            fileDialog.Filter = "Licence file | *.lic";
            fileDialog.DefaultExt = "lic";
            fileDialog.FileName = "License.lic";
            System.Windows.Forms.DialogResult dialogResult = fileDialog.ShowDialog();
            if (dialogResult == System.Windows.Forms.DialogResult.OK || dialogResult == System.Windows.Forms.DialogResult.Yes) {
                return fileDialog.FileName;
            }
            return null;
        }

        private void showInfoMessage(string message, string title) {
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// Gives callers the same ID that checkLicense expects in the signature, for example to
        /// issue a license for this computer.
        /// </summary>
        public string getThisMachineID()
        {
            return GenerateMachineID();
        }
        private string GenerateMachineID()
        {


            // Environment variables that are not set come back null and concatenate as empty text,
            // so an ID is still formed.
            string computerName = Environment.GetEnvironmentVariable("COMPUTERNAME");
            string processorIdentifier = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER");

            string numberOfProcessors = Environment.GetEnvironmentVariable("NUMBER_OF_PROCESSORS");

            // The || separator keeps the three parts apart; name A, processor B and count 4 give
            // A||B||4.
            string inputText = computerName + "||" + processorIdentifier + "||" + numberOfProcessors;

            string generatedMachineID = GenerateMD5(inputText);

            return generatedMachineID;
        }
        /// <summary>
        /// Uses the same formula on given values, so an ID can be computed for a computer other
        /// than the current one.
        /// </summary>
        private string GenerateMachineID(string cn, string pi, string pc)
        {
            
            return GenerateMD5(cn + "||" + pi + "||" + pc);
        }

        /// <summary>
        /// Hashes the UTF-8 bytes with MD5 and writes the 16 bytes as 32 lowercase hex digits, the
        /// form the machine ID in the license must hold.
        /// </summary>
        private string GenerateMD5(string text, string salt = null)
        {
            
            MD5 md5 = MD5.Create();
            byte[] byteArrHashValue = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < byteArrHashValue.Length; i++)
            {
                sb.Append(byteArrHashValue[i].ToString("x2"));
            }
            return sb.ToString();
        }
        
    }

   

}

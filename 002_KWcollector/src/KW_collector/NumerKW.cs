/*
 * Holds a register number split into a four-character code, the main number and a check digit,
 * built either from one slash-separated string or from three separate parts. It formats the number
 * for display or as an uppercase file-name fragment. The check digit is a weighted sum mod 10 over
 * the code's four characters and the number's first eight, so isValid and poprawCyfre need both
 * fields filled.
 */
using System;
using System.Linq;

namespace KW_collector
{
    public class NumerKW
    {   
        public string SadKod;
        public string NumerKw;
        public string CyfraKontrolna;

        public NumerKW(string nrkw) {
            try {

                // Input without a slash is kept whole as NumerKw, leaving SadKod and
                // CyfraKontrolna null; a null argument, or fewer than three slash parts, throws
                // and is swallowed, keeping whatever fields were set before the throw.
                if (!nrkw.ToUpper().Contains("/")) {
                    NumerKw = nrkw;
                } else {
                    SadKod = nrkw.Split('/')[0].Trim();
                    NumerKw = nrkw.Split('/')[1].Trim();
                    CyfraKontrolna = nrkw.Split('/')[2].Trim();
                }
            } catch (Exception) { }
        }

        public NumerKW(string sadKod, string numerKw, string cyfraKontrolna) {
            // A trimmed code of exactly four characters is kept; otherwise the text after the
            // first dash is used, e.g. "X - ABCD" gives "ABCD", and anything else becomes "----".
            if (sadKod.Trim().Length == 4) {
                SadKod = sadKod.Trim();
            } else if(sadKod.Trim().Contains("-")){
                SadKod = sadKod.Trim().Split('-')[1].Trim() ;
            } else {
                SadKod = "----";
            }
            NumerKw = numerKw.Trim();
            CyfraKontrolna = cyfraKontrolna.Trim();
        }

        public override string ToString() {
            // A null or "KKKK" code yields just the bare number, without slashes or check digit.
            if (SadKod == null || SadKod == "KKKK") {
                return NumerKw;
            }
            return SadKod + "/" + NumerKw + "/" + CyfraKontrolna;
        }

        public string ToFileString() {
            return (SadKod + "_" + NumerKw + "_" + CyfraKontrolna).ToUpper();
        }

        /// <summary>
        /// Digits map to their own value and letters to 10 through 33 in the order shown,
        /// case-insensitively; Q and V are not listed, so they and any other character count as 0.
        /// </summary>
        private static int getNumer(char znak){
            if(char.IsDigit(znak)) {
                return int.Parse(znak.ToString());
            } else {
                if (znak == 'x' || znak == 'X') return 10;
                if (znak == 'a' || znak == 'A') return 11;
                if (znak == 'b' || znak == 'B') return 12;
                if (znak == 'c' || znak == 'C') return 13;
                if (znak == 'd' || znak == 'D') return 14;
                if (znak == 'e' || znak == 'E') return 15;
                if (znak == 'f' || znak == 'F') return 16;
                if (znak == 'g' || znak == 'G') return 17;
                if (znak == 'h' || znak == 'H') return 18;
                if (znak == 'i' || znak == 'I') return 19;
                if (znak == 'j' || znak == 'J') return 20;
                if (znak == 'k' || znak == 'K') return 21;
                if (znak == 'l' || znak == 'L') return 22;
                if (znak == 'm' || znak == 'M') return 23;
                if (znak == 'n' || znak == 'N') return 24;
                if (znak == 'o' || znak == 'O') return 25;
                if (znak == 'p' || znak == 'P') return 26;
                if (znak == 'r' || znak == 'R') return 27;
                if (znak == 's' || znak == 'S') return 28;
                if (znak == 't' || znak == 'T') return 29;
                if (znak == 'u' || znak == 'U') return 30;
                if (znak == 'w' || znak == 'W') return 31;
                if (znak == 'y' || znak == 'Y') return 32;
                if (znak == 'z' || znak == 'Z') return 33;
            }
            return 0;
        }

        private int EvalCyfraKontrolna() {
            try
            {
                // Weights cycle 1, 3, 7 across the twelve characters; e.g. code "AB1C" and number
                // "00000001" give 11 + 36 + 7 + 13 + 7 = 74, so 4. A null or too-short field lands
                // in the catch and yields 0.
                return (0 +
                getNumer(SadKod[0]) +
                getNumer(SadKod[1]) * 3 +
                getNumer(SadKod[2]) * 7 +
                getNumer(SadKod[3]) +
                getNumer(NumerKw[0]) * 3 +
                getNumer(NumerKw[1]) * 7 +
                getNumer(NumerKw[2]) +
                getNumer(NumerKw[3]) * 3 +
                getNumer(NumerKw[4]) * 7 +
                getNumer(NumerKw[5]) +
                getNumer(NumerKw[6]) * 3 +
                getNumer(NumerKw[7]) * 7
                ) % 10;
            }
            catch (Exception)
            {
                return 0;               
            }
        }

        public bool isValid() {
            if (CyfraKontrolna == null) {
                return false;
            }

            return int.Parse(CyfraKontrolna) == EvalCyfraKontrolna();
        }

        public void poprawCyfre() {
            if (!isValid()) {
                CyfraKontrolna = EvalCyfraKontrolna().ToString();
            }
        }
    }
}

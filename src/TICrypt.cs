/*
 * Encrypts and decrypts text with a keyed substitution table over a 91-character alphabet.
 * loadMatrix must run first: it splits the first line of a file into 91 rows of 91 characters and
 * keeps the text after them as pass1, pass2 and license, which the getters decrypt with the
 * caller's key.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;

namespace  LanriZo
{
    class TICrypt
    {
        ArrayList matrix;
        string raw;
        string pattern;
        private string pass1, pass2, license;

        public TICrypt()
        {
            matrix = new ArrayList();
            // Holds 91 characters, one for each table row and column; a key or text character
            // outside it gives IndexOf -1 and the lookup throws.
            pattern = "0123456789 .,;:=<>?!-_\"'()ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz\\@#%&/[]{}ºª*";
        }

        private void createMatrix()
        {
            for (int i = 0; i < 91; i++)
            {
                string mat = "";
                // Row i is characters i*91 to i*91+90, so the 91 rows use the first 8281
                // characters of the line.
                mat = raw.Substring(i * 91, 91);
                matrix.Add(mat);
            }
        }

        public string getPassword1(string key)
        {
            return decrypt(key, pass1);
        }

        public string getPassword2(string key)
        {
            return decrypt(key, pass2); 
        }

        public string getLicense(string key)
        {
            return decrypt(key, license);
        }

        public bool loadMatrix(string path)
        {
            bool res = true;
            try
            {
                StreamReader reader = new StreamReader(path, System.Text.Encoding.Default);
                raw = reader.ReadLine();
                reader.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine("Problemas al cargar el fichero.{0}", e);
                res = false;
            }
            if (res)
            {
                createMatrix();
                // pass1 is characters 8281 to 8296, pass2 is 8297 to 8312 and license is the rest;
                // these calls sit outside the try, so a shorter line throws rather than returning
                // false.
                pass1 = raw.Substring(8281, 16);
                pass2 = raw.Substring(8297, 16);
                license = raw.Substring(8313, raw.Length - 8313);
            }
            return res;
        }

        public string crypt(string key, string text)
        {
            int j = 0;
            int i = 0;
            int k_length = key.Length;
            int t_length = text.Length;
            int k_n = 0;
            int t_n = 0;

            string result = "";
            while (i < t_length)
            {
                if (j == k_length)
                {
                    j = 0;
                }
                k_n = pattern.IndexOf(key.Substring(j, 1));
                t_n = pattern.IndexOf(text.Substring(i, 1));
                // The key character picks the row and the text character picks the column; with a
                // two-character key, text positions 0, 1, 2 use key positions 0, 1, 0.
                string utiles = (string)matrix[k_n];
                result = result + utiles.Substring(t_n, 1);
                j++;
                i++;
            }
            return result;
        }

        public string decrypt(string key, string text)
        {
            int j = 0;
            int i = 0;
            int k_length = key.Length;
            int t_length = text.Length;
            int k_n = 0;
            int t_n = 0;

            string result = "";
            while (i < t_length)
            {
                if (j == k_length)
                {
                    j = 0;
                }
                k_n = pattern.IndexOf(key.Substring(j, 1));
                string utiles = (string)matrix[k_n];
                // Inverts crypt: it finds the character's column in the key's row and maps that
                // column back through the alphabet.
                t_n = utiles.IndexOf(text.Substring(i, 1));
                result = result + pattern.Substring(t_n, 1);
                j++;
                i++;
            }
            return result;
        }
    }
}

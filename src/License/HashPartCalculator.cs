/*
 * Computes the four-digit checksum of a license code from its seed, time and license parts, either
 * taken from a component list or split from the code text.
 */
using System;
using System.Collections;

namespace License
{
    public class HashPartCalculator : AppComponent
    { 
        private string seed;
        private string time_hash, lic_hash;
        
        public HashPartCalculator(ArrayList subcalculators)
        {
            this.seed = ((AppComponent)subcalculators[0]).GetHash();
            this.time_hash = ((AppComponent)subcalculators[2]).GetHash();

            // The license hash is the concatenation of items 4 onward; items 1 and 3 are not read.
            for (int i = 4; i < subcalculators.Count; i++)
                this.lic_hash += ((AppComponent)subcalculators[i]).GetHash();
        }

        public HashPartCalculator(string code)
        {
            string[] args = code.Split(Code.SEPARATOR.ToCharArray());
            // The fields are set only for a code with exactly four parts; otherwise they stay
            // null.
            if (args.Length == 4)
            {
                this.seed = args[0];
                time_hash = args[1];
                lic_hash = args[2];
            }
        }

        public override string GetHash()
        {
            // The seed and time part are joined and read as one hex number, which must fit in
            // Int64.
            Int64 codeToSum = Convert.ToInt64(seed+time_hash,16);
            if (lic_hash.Length < 3)
            {
                // A license hash shorter than three characters yields an empty checksum.
                return "";
            }
            int licsum = lic_hash[0];
            int th = lic_hash[1];
            // Mixes the character codes of the first two characters with the decimal version
            // digits. For "KA20", 20 + 65*100 + 75*10000 = 756520; a joined value of 1,000,000
            // then gives 1.3218421…, and the four fractional digits below give "3218".
            double duzy = Convert.ToInt32(lic_hash.Substring(2, 2)) + th*100 + licsum*10000;
            double stst = codeToSum/duzy;
            double srednia = Math.Floor((stst-Math.Floor(stst))*10000);
            string asf = string.Format("{0:0000}", srednia).Replace(",", ".");
            // srednia has no fraction, so the formatted text has no separator, IndexOf returns −1,
            // and the result is the four zero-padded digits.
            return asf.Substring(asf.IndexOf(".") + 1, 4);
        }
    }
}

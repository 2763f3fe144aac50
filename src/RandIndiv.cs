/*
 * Implements the 32-bit Mersenne Twister (MT19937) over a 624-word state table. settable seeds the
 * table, retable regenerates all 624 words in place, and getkotai tempers one word and keeps its
 * top five bits, giving a value from 0 to 31. getkotai only reads the table, so the same index
 * returns the same value until retable runs again.
 */
using System;

namespace seedparamsearch2
{
    class RandIndiv
    {
        /// <summary>
        /// t[0]～t[623]を初期化するコンストラクタ
        /// </summary>
        public RandIndiv()
        {
            this.t = new UInt32[624];
        }

        /// <summary>
        /// 引数値を元にt[0]～t[623]を初期化する。
        /// </summary>
        public void settable(UInt32 seed)
        {
            this.t[0] = seed;
            // Each word is 1812433253 times (previous xor previous>>30) plus its index, computed
            // in 64 bits and cut to 32 bits by the cast.
            for (ulong i = 1; i <= 623; i++)
            {
                this.t[i] = (UInt32)(1812433253UL * ((this.t[i - 1] >> 30) ^ this.t[i - 1]) + i);
            }
        }

        /// <summary>
        /// MT法に従って、t[0]~t[623]を書き換える。
        /// </summary>
        public void retable()
        {
            int i;
            UInt32[] d = new UInt32[2];
            // The first 227 words take their partner at i+397, which is still an old word. From
            // 227 on, the partner wraps to i-227, which this pass has already rewritten, so the
            // loops must run in this order.
            for (i = 0; i <= 227 - 1; i++)
            {
                d[0] = (this.t[i] & 0x80000000U) | (this.t[i + 1] & 0x7FFFFFFFU);
                d[1] = (d[0] >> 1) ^ this.t[i + 397];
                if (d[0] % 2 == 1)
                {
                    this.t[i] = d[1] ^ 0x9908B0DFU;
                }
                else
                {
                    this.t[i] = d[1];
                }
            }
            for (i = 227; i <= 623 - 1; i++)
            {
                d[0] = (this.t[i] & 0x80000000U) | (this.t[i + 1] & 0x7FFFFFFFU);
                d[1] = (d[0] >> 1) ^ this.t[i - 227];
                if (d[0] % 2 == 1)
                {
                    this.t[i] = d[1] ^ 0x9908B0DFU;
                }
                else
                {
                    this.t[i] = d[1];
                }
            }
            // The last word takes its low bits from the already updated t[0] and uses t[396] as
            // partner, closing the ring.
            d[0] = (this.t[623] & 0x80000000U) | (this.t[0] & 0x7FFFFFFFU);
            d[1] = (d[0] >> 1) ^ this.t[396];
            if (d[0] % 2 == 1)
            {
                this.t[623] = d[1] ^ 0x9908B0DFU;
            }
            else
            {
                this.t[623] = d[1];
            }
        }

        /// <summary>
        /// 乱数テーブルのnum番目の値を調律し、上位5ビットを個体値(0～31)として返す
        /// </summary>
        public int getkotai(int num)
        {
            UInt32 p;
            // In C#, shifts bind tighter than &, and & binds tighter than ^, so each tempering
            // line computes (shifted & mask) ^ p.
            p = this.t[num] >> 11 ^ this.t[num];
            p = (p << 7) & 0x9D2C5680 ^ p;
            p = (p << 15) & 0xEFC60000 ^ p;
            p = (p >> 18) ^ p;
            // Keeps the top five bits: for p = 0xF8000000, p >> 27 is 31.
            return (int)(p >> 27);
        }

        private UInt32[] t;
    }
}

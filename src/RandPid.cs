/*
 * Keeps a sliding window of num consecutive states of a 64-bit linear congruential generator, with
 * r holding the upper 32 bits of each state. The constructors and reset fill the window from a
 * seed, which the second constructor first advances offset steps. rotate drops the oldest state
 * and appends the next one, and rn scales a stored upper half into a range.
 */
using System;

namespace seedparamsearch2
{
    class RandPid
    {
        public UInt64[] s;
        public UInt32[] r;
        /// <summary>
        /// The window length is fixed at construction; num must be at least 1, or writing s[0]
        /// throws.
        /// </summary>
        private int size;
        public RandPid(int num, UInt64 seed)
        {
            size = num;
            s = new UInt64[num];
            r = new UInt32[num];
            s[0] = seed;
            r[0] = (UInt32)(s[0] >> 32);
            // s[i+1] always equals ransuu(s[i]), so the window holds num successive states
            // starting at the seed.
            for (int i = 0; i < num - 1; i++)
            {
                this.s[i + 1] = ransuu(s[i]);
                this.r[i + 1] = (UInt32)(this.s[i + 1] >> 32);
            }
        }

        public RandPid(int num, UInt64 seed, int offset)
        {
            this.size = num;
            this.s = new UInt64[num];
            this.r = new UInt32[num];
            this.s[0] = seed;
            // Advances the seed offset times before filling; an offset of zero or less leaves the
            // seed as given.
            for (int i = 0; i < offset; i++)
            {
                this.s[0] = ransuu(this.s[0]);
            }
            this.r[0] = (UInt32)(this.s[0] >> 32);
            for (int i = 0; i < num - 1; i++)
            {
                this.s[i + 1] = ransuu(this.s[i]);
                this.r[i + 1] = (UInt32)(this.s[i + 1] >> 32);
            }
        }


        /// <summary>
        /// Refills the existing arrays from a new seed without allocating, keeping the same length.
        /// </summary>
        public void reset(UInt64 syokis)
        {
            this.s[0] = syokis;
            this.r[0] = (UInt32)(this.s[0] >> 32);
            for (int i = 0; i < this.size - 1; i++)
            {
                this.s[i + 1] = ransuu(this.s[i]);
                this.r[i + 1] = (UInt32)(this.s[i + 1] >> 32);
            }
        }

        /// <summary>
        /// Shifts each entry one slot toward index 0 and derives one new state from the old last
        /// one, so after k rotations s[0] is k steps past its earlier value.
        /// </summary>
        public void rotate()
        {
            for (int i = 0; i < this.size - 1; i++)
            {
                this.s[i] = this.s[i + 1];
                this.r[i] = this.r[i + 1];
            }
            this.s[this.size - 1] = ransuu(this.s[this.size - 1]);
            this.r[this.size - 1] = (UInt32)(this.s[this.size - 1] >> 32);
        }

        public static UInt64 ransuu(UInt64 seed)
        {
            // The multiply and add wrap modulo 2^64 under C#'s default unchecked arithmetic.
            return seed * 0x5D588B656C078965UL + 0x269EC3;
        }

        public int rn(int num, int pattern)
        {
            // The high half of the product maps r[num] into 0..pattern-1: r = 0x80000000 with
            // pattern 25 gives (2^31*25)>>32 = 12.
            return (int)((this.r[num] * (UInt64)pattern) >> 32);
        }
    }
}

/*
 * Checks, with xUnit, a window over successive 64-bit LCG states and a table seeded from a 32-bit
 * value, against fixed expected numbers. The window tests compare states, their high 32-bit words
 * and values scaled to a pattern size. They also require an offset window, repeated rotation and a
 * reset to match freshly built windows. The table test seeds it, regenerates it, then reads single
 * values.
 */
using System;
using Xunit;

namespace seedparamsearch2
{
    // Expected values come from an independent computation of the same LCG and Mersenne Twister.
    public class RandTests
    {
        private const UInt64 Seed = 0x0123456789ABCDEF;
        /// <summary>
        /// Six consecutive states from Seed, so any window started at Seed must equal a slice of
        /// these.
        /// </summary>
        private static readonly UInt64[] States =
        {
            0x0123456789ABCDEF, 0x1DB90D64B7ACC50E, 0xB66370693826DB49,
            0xC971BCEFBDD43390, 0xCCD7158A9D670693, 0xB053DB826E55E1C2,
        };

        [Fact]
        public void WindowHoldsConsecutiveStatesAndTheirHighBits()
        {
            RandPid pid = new RandPid(6, Seed);
            Assert.Equal(States, pid.s);
            // Each r entry is the top half of its state: 0xB053DB826E55E1C2 gives 0xB053DB82.
            Assert.Equal(0xB053DB82U, pid.r[5]);
        }

        [Fact]
        public void OffsetWindowEqualsOneRotatedThatManyTimes()
        {
            RandPid skipped = new RandPid(3, Seed, 2);
            RandPid rotated = new RandPid(3, Seed);
            rotated.rotate();
            rotated.rotate();
            Assert.Equal(States[2..5], skipped.s);
            Assert.Equal(rotated.s, skipped.s);
            Assert.Equal(rotated.r, skipped.r);
        }

        /// <summary>
        /// Offsets of zero or below must leave the window where no offset would.
        /// </summary>
        [Theory]
        [InlineData(0)]
        [InlineData(-3)]
        public void OffsetOfZeroOrLessSkipsNothing(int offset)
        {
            Assert.Equal(new RandPid(4, Seed).s, new RandPid(4, Seed, offset).s);
        }

        [Fact]
        public void RotateSlidesOneStepAndResetRestartsLikeANewWindow()
        {
            RandPid pid = new RandPid(3, Seed);
            pid.rotate();
            Assert.Equal(States[1..4], pid.s);
            Assert.Equal(0xC971BCEFU, pid.r[2]);
            // Reset must discard the rotated position entirely and match a window built fresh from
            // the new seed.
            pid.reset(States[4]);
            RandPid fresh = new RandPid(3, States[4]);
            Assert.Equal(fresh.s, pid.s);
            Assert.Equal(fresh.r, pid.r);
        }

        [Fact]
        public void RnScalesWindowValuesToThePattern()
        {
            RandPid pid = new RandPid(6, Seed);
            // These match floor(r[i] × 25 / 2^32), for example 0x1DB90D64 × 25 / 2^32 ≈ 2.9,
            // giving 2.
            int[] expected = { 0, 2, 17, 19, 20, 17 };
            for (int i = 0; i < 6; i++)
            {
                Assert.Equal(expected[i], pid.rn(i, 25));
            }
        }

        [Fact]
        public void RnAtTheTopOfItsRangeGivesPatternMinusOne()
        {
            RandPid pid = new RandPid(1, Seed);
            pid.r[0] = 0xFFFFFFFF;
            // The largest r value must still land below the pattern size: 0xFFFFFFFF × 25 / 2^32 ≈
            // 24.99.
            Assert.Equal(24, pid.rn(0, 25));
        }

        [Fact]
        public void TwistedTableGivesIndividualValuesInEachPart()
        {
            RandIndiv indiv = new RandIndiv();
            indiv.settable(5489);
            indiv.retable();
            // Indexes 0 and 623 are the first and last of the 624 entries, and 226 and 227 sit on
            // both sides of the Mersenne Twister regeneration's split.
            Assert.Equal(26, indiv.getkotai(0));
            Assert.Equal(29, indiv.getkotai(226));
            Assert.Equal(17, indiv.getkotai(227));
            Assert.Equal(29, indiv.getkotai(623));
        }
    }
}

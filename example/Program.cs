using System;
using System.Globalization;
using System.Linq;

namespace seedparamsearch2
{
    /// <summary>
    /// Prints a window of 5 states from SEED (hex) and OFFSET, six individual values seeded from
    /// its r[0], then the window one step on.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            UInt64 seed = UInt64.Parse(args[0], NumberStyles.HexNumber);
            int offset = args.Length > 1 ? int.Parse(args[1]) : 0;
            RandPid pid = new RandPid(5, seed, offset);
            Print(pid);
            RandIndiv indiv = new RandIndiv();
            indiv.settable(pid.r[0]);
            indiv.retable();
            Console.WriteLine(string.Join(" ", Enumerable.Range(0, 6).Select(indiv.getkotai)));
            pid.rotate();
            Print(pid);
        }

        static void Print(RandPid pid)
        {
            for (int i = 0; i < pid.s.Length; i++)
            {
                Console.WriteLine("{0} {1:X16} {2:X8} {3}", i, pid.s[i], pid.r[i], pid.rn(i, 25));
            }
        }
    }
}

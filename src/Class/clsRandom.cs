/*
 * Returns a random ordering of 0 to number-1, for example {2,0,1} for 3, by repeatedly taking a
 * random remaining value out of a pool.
 */
using System;
using System.Linq;

namespace QuestionBank.Class
{
    class clsRandom
    {
        /// <summary>
        /// Pausing before new Random spaces out consecutive calls in time, which matters where the
        /// parameterless constructor seeds from the clock. A number of 0 gives an empty array.
        /// </summary>
        public static int[] RandList(int number)
        {
            System.Threading.Thread.Sleep(10);
            System.Random R = new Random();
            int[] c = new int[number];
            System.Collections.ArrayList alNumber = new System.Collections.ArrayList();
            for (int i = 0; i < number; i++)
            {
                alNumber.Add(i);
            }
            int j = 0;
            int rnd = 0;
            while (alNumber.Count > 0)
            {
                // Next's upper bound is exclusive, so rnd always indexes a value still in the pool
                // and each value appears exactly once.
                rnd = R.Next(0, alNumber.Count);
                c[j] = Convert.ToInt32(alNumber[rnd]);
                alNumber.RemoveAt(rnd);
                j++;
            }
            return c;
        }
    }
}

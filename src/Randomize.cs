/*
 * Supplies random integers from one shared Random. Number returns a value from an inclusive range,
 * and Judgment builds a percentage roll on top of it.
 */
using System;

namespace DradeVik.Addict
{
    public static class Randomize
    {

        /// <summary>
        /// 乱数
        /// </summary>
        static Random rnd = new Random();

        /// <summary>
        /// 乱数取得
        /// </summary>
        /// <param name="minValue">最小値</param>
        /// <param name="maxValue">最大値</param>
        /// <returns>乱数</returns>
        public static int Number(int minValue, int maxValue)
        {
            int ret = 0;
            int min = minValue;
            int max = maxValue;

            // Reversed bounds are swapped, so Number(9, 3) draws from 3 to 9.
            if (minValue > maxValue)
            {
                min = maxValue;
                max = minValue;
            }

            if (min == max)
            {
                ret = min;
            }
            else
            {
                // Random.Next leaves out its upper bound, hence max + 1, so Number(5, 11) can
                // return 11.
                ret = rnd.Next(min, max + 1);
            }

            return ret;

        }

        /// <summary>
        /// 判定
        /// </summary>
        /// <param name="probability">確率</param>
        /// <returns>判定結果</returns>
        public static bool Judgment(int probability)
        {
            // Rolls 1 to 100, so probability 30 succeeds 30 times in 100. Zero or less never
            // succeeds, and 100 or more always does.
            return (Randomize.Number(1, 100) <= probability);
        }

    }

}

using System;

/// <summary>
/// 随机数类
/// </summary>
public static class MyRandom
{
    private static long seed;//随机数种子，用于生成随机数
    /// <summary>
    /// 以时间为参数初始化随机数种子
    /// </summary>
    public static void RandSeed()
    {
        // 获取当前时间为种子
        string tmp = DateTime.Now.Day.ToString();
        tmp += DateTime.Now.Hour.ToString();
        tmp += DateTime.Now.Minute.ToString();
        tmp += DateTime.Now.Second.ToString();
        tmp += DateTime.Now.Millisecond.ToString();
        // The digits are concatenated, not added. For example, day 5 at 14:07:09.123 gives
        // "51479123".
        seed = Int64.Parse(tmp);
    }

    /// <summary>
    /// 指定随机数种子的值
    /// </summary>
    /// <param name="Value">种子</param>
    public static void RandSeed(long Value)
    {
        seed = Value;
    }
    /// <summary>
    /// 返回随机数
    /// </summary>
    public static long Next()
    {
         // Middle-square: square the seed and keep the digits left after dropping len = length/3
         // from each end; they are the result and the next seed. For example, 1234 squares to 1522756,
         // len is 2, and the result is 227.
         long x =seed;
         x *= x;
         string tmp = x.ToString();
         int len = tmp.Length / 3;
         string str = string.Empty;
         for (int i = len; i < tmp.Length - len; i++)
         {
             str += tmp[i];
         }
         seed = x = Int64.Parse(str);
         return x;
    }
    /// <summary>
    /// 返回小于某个数的随机数
    /// </summary>
    /// <param name="Value">上限</param>
    public static long Next(long Value)
    {
        // Negative Value returns -1. Value 0 throws DivideByZeroException at the modulo.
        if (Value < 0)
        {
            return -1;
        }
        else
        {
            long x = seed;
            x *= x;
            string tmp = x.ToString();
            int len = tmp.Length / 3;
            string str = string.Empty;
            for (int i = len; i < tmp.Length - len; i++)
            {
                str += tmp[i];
            }
            seed = x = Int64.Parse(str);
            return x % Value;
        }
    }
    /// <summary>
    /// 准备一个范围的随机数
    /// </summary>
    /// <param name="minValue">下限</param>
    /// <param name="maxValue">上限</param>
    public static long Next(long minValue, long maxValue)
    {
        if (minValue < 0 || maxValue < 0 || minValue > maxValue)
        {
            return -1;
        }
        else
        {
            long x = seed;
            x *= x;
            string tmp = x.ToString();
            int len = tmp.Length / 3;
            string str = string.Empty;
            for (int i = len; i < tmp.Length - len; i++)
            {
                str += tmp[i];
            }
            seed = x = Int64.Parse(str);
            // The result lies in [minValue, maxValue). For example, 227 with (10, 20) gives 17.
            // Equal bounds give minValue.
            return maxValue == minValue ? minValue : x % (maxValue - minValue) + minValue;
        }
    }
    public static void NextBytes(byte[] buffer)
    {
        long n = 0;
        n = Next() % 255;
        for(int i=0; i<buffer.Length; i++)
        {
            n *= n;
            string tmp = n.ToString();
            int len = tmp.Length / 3;
            string str = string.Empty;
            for (int j = len; j < tmp.Length - len; j++)
            {
                str += tmp[j];
            }
            n = Int64.Parse(str);
            // Reduced modulo 255, so the bytes fall in 0 to 254.
            n %= 255;
            buffer[i] = (byte)n;
        }
    }
    public static double NextDouble()
    {
        long tmp = Next(0, 100000);

        if (tmp == 100000)
        {
            return 1.0;
        }
        else
        {
            tmp *= tmp;
            string str = tmp.ToString();
            int  len = str.Length / 3;
            // The middle digits of the square are read as a decimal fraction. For example, 1234
            // gives 0.227.
            string s = "0.";
            for(int i=len; i < str.Length -len; ++i)
            {
                s += str[i];
            }
            double x = Double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
            return x;
        }
    }
}

/*
 * Holds one time axis and several equally long columns of random values. Populate clears earlier
 * contents through Reset, then fills Summary with evenly spaced times and each Series from
 * NextRandom. It also sets SampleCount and SeriesCount, which readers use as array bounds.
 */
using System;
using System.Security.Cryptography;

public class SeriesSet
{
    public DataSeries Summary;
    public int SampleCount;
    public DataSeries[] Series;
    public int SeriesCount;
    private RandomNumberGenerator rng;

    public SeriesSet()
    {
        Summary = new DataSeries();
        Series = new DataSeries[0];
        rng = RandomNumberGenerator.Create();
        Reset();
    }

    private void Reset()
    {
        Summary.Values = new double[0];
        Series = new DataSeries[0];
        SampleCount = 0;
        SeriesCount = 0;
    }

    public void Populate(int sampleCount, int seriesCount)
    {
        int i, j;
        Reset();
        SampleCount = sampleCount;
        SeriesCount = seriesCount;
        Summary = new DataSeries();
        Summary.Label = MG.ConstStr(17962, 323452478);
        Summary.Values = new double[sampleCount];
        // Times step by 100, so sample 3 holds 300, which is 0.3 seconds when read as
        // milliseconds.
        for (i = 0; i < sampleCount; i++)
            Summary.Values[i] = i * 100;

        Series = new DataSeries[seriesCount];
        for (i = 0; i < seriesCount; i++)
        {
            Series[i] = new DataSeries();
            Series[i].Label = MG.ConstStr(17972, 323452478) + i.ToString();
            Series[i].Values = new double[sampleCount];
            for (j = 0; j < sampleCount; j++)
                Series[i].Values[j] = NextRandom();
        }
    }

    /// <summary>
    /// Turns four random bytes into an unsigned number from 0 to 4294967295 and divides it by 3, so
    /// results lie between 0 and about 1.43 billion.
    /// </summary>
    private double NextRandom()
    {
        byte[] randomNumber = new byte[4];
        rng.GetBytes(randomNumber);
        // Storing the value in a float keeps only about seven significant digits, so large draws
        // are rounded before the division.
        float randomValue = BitConverter.ToUInt32(randomNumber, 0);
        return (randomValue / 3.0f);
    }
}

public class DataSeries
{
    public string Label;
    public double[] Values;
    public DataSeries()
    {
    }
}

using System;
using System.Security.Cryptography;

public class NoiseSampler {
    public DataRow Header;

    public int SampleCount;

    public DataRow[] Rows;

    public int RowCount;

    RandomNumberGenerator rng;

    /// <summary>
    /// Header must exist before Reset runs, because Reset writes Header.Values.
    /// </summary>
    public NoiseSampler() { 
        Header = new DataRow();
        Rows = new DataRow[0];
        rng = RandomNumberGenerator.Create();
        Reset();
    }

    void Reset() { 
        Header.Values = new double[0];
        Rows = new DataRow[0];
        SampleCount = 0;
        RowCount = 0;
    }

    /// <summary>
    /// Discards earlier contents via Reset, then fills Header.Values with positions spaced 100
    /// apart (sample 3 gives 300) and gives each of rowCount rows sampleCount random values.
    /// </summary>
    public void Populate(int sampleCount, int rowCount) { 
        Reset();
        // Zero for either count leaves empty arrays.
        SampleCount = sampleCount;
        RowCount = rowCount;
        Header = new DataRow();
        Header.Label = Workspace.FormatCode(20458u);
        Header.Values = new double[sampleCount];
        for (int i = 0; i < sampleCount; i++) {
            Header.Values[i] = i * 100;
        }
        Rows = new DataRow[rowCount];
        for (int row = 0; row < rowCount; row++) {
            Rows[row] = new DataRow();
            // Each row label is a formatted prefix followed by the row's zero-based index.
            Rows[row].Label = Workspace.FormatCode(20468u) + row.ToString();
            Rows[row].Values = new double[sampleCount];
            for (int j = 0; j < sampleCount; j++) {
                Rows[row].Values[j] = NextDouble();
            }
        }
    }

    double NextDouble() { 
        byte[] vals = new byte[4];
        rng.GetBytes(vals);
        // Four random bytes form a uint, which is divided by 3 in float arithmetic, so results run
        // from 0 to about 1.43e9; a uint of 3000 gives 1000.
        return BitConverter.ToUInt32(vals, 0) / 3f;
    }
}

using System;
using System.Security.Cryptography;

public class NoiseSampler {
    public DataRow FirstChunk;

    public int Offset;

    public DataRow[] Chunks;

    public int Length;

    RandomNumberGenerator rng;

    public NoiseSampler() { 
        FirstChunk = new DataRow();
        Chunks = new DataRow[0];
        rng = RandomNumberGenerator.Create();
        Reset();
    }

    void Reset() { 
        FirstChunk.Values = new double[0];
        Chunks = new DataRow[0];
        Offset = 0;
        Length = 0;
    }

    public void Populate(int sampleCount, int rowCount) { 
        Reset();
        // Offset keeps the per-row sample count and Length the row count; zero for either leaves
        // empty arrays.
        Offset = sampleCount;
        Length = rowCount;
        FirstChunk = new DataRow();
        FirstChunk.Label = Workspace.FormatCode(20458u);
        FirstChunk.Values = new double[sampleCount];
        for (int i = 0; i < sampleCount; i++) {
            // Header values rise by 100 per column, so column 3 holds 300.
            FirstChunk.Values[i] = i * 100;
        }
        Chunks = new DataRow[rowCount];
        for (int row = 0; row < rowCount; row++) {
            Chunks[row] = new DataRow();
            // The row index is appended to the label, so row 2 ends in "2".
            Chunks[row].Label = Workspace.FormatCode(20468u) + row.ToString();
            Chunks[row].Values = new double[sampleCount];
            for (int j = 0; j < sampleCount; j++) {
                Chunks[row].Values[j] = NextDouble();
            }
        }
    }

    double NextDouble() { 
        byte[] vals = new byte[4];
        rng.GetBytes(vals);
        return BitConverter.ToUInt32(vals, 0) / 3f;
    }
}

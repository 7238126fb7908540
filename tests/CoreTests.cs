/*
 * Checks three groups of behavior: random filling of the two log types, the error codes
 * mypubmethod returns with no reply or a taken lock, and how the two Populate types replace their
 * data. Each test builds its own object, so tests share no state.
 */
using System.Linq;
using System.Threading;
using LogStuff;
using testbug;
using Xunit;
using static myenums.MyEnums;

public class LogTests
{
    /// <summary>rowcount 11 and colcount 4 give 10 records of rising time and 3 data columns of
    /// values between 4 and 16.</summary>
    static void AssertFilled(int numValues, int numRecords, double[] time, double[][] columns)
    {
        // numValues is expected to equal colcount while the data columns are one fewer, and
        // records are one fewer than rowcount.
        Assert.Equal(4, numValues);
        Assert.Equal(10, numRecords);
        Assert.Equal(10, time.Length);
        // Zip pairs each time with the one before it, e.g. time[1] with time[0], so every step
        // must strictly rise.
        Assert.All(time.Skip(1).Zip(time, (later, earlier) => later > earlier), Assert.True);
        Assert.Equal(3, columns.Length);
        Assert.All(columns, c => { Assert.Equal(10, c.Length); Assert.All(c, v => Assert.InRange(v, 4, 16)); });
    }

    [Fact]
    public void LogFileTestFillrandomFillsTheLogAndKeepsTheTimeName()
    {
        // logTime is preset with a name so the test can check that fillrandom fills data but keeps
        // dataname.
        LogFileTest log = new LogFileTest { logTime = new LogColumnTest { dataname = "time" } };
        log.fillrandom(11, 4);
        AssertFilled(log.numValues, log.numRecords, log.logTime.data, log.logDatas.Select(c => c.data).ToArray());
        Assert.Equal("time", log.logTime.dataname);
    }

    [Fact]
    public void LogFileFillrandomFillsTheLogAndKeepsTheTimeName()
    {
        LogFile log = new LogFile { logTime = new LogColumn { dataname = "time" } };
        log.fillrandom(11, 4);
        AssertFilled(log.numValues, log.numRecords, log.logTime.data, log.logDatas.Select(c => c.data).ToArray());
        Assert.Equal("time", log.logTime.dataname);
    }
}

public class MyclassTests
{
    [Fact]
    public void MypubmethodWithNoReplyReturnsError3AndAnEmptyResult()
    {
        using (myclass decoder = new myclass())
        {
            // With no reply the call must return Error3 and a non-null empty result; Assert.Empty
            // fails on null.
            Assert.Equal((byte)Error.Error3, decoder.mypubmethod(1, new byte[256], out byte[] result, 3000));
            Assert.Empty(result);
        }
    }

    [Fact]
    public void MypubmethodWhileAnotherThreadHoldsTheLockReturnsError1()
    {
        myclass decoder = new myclass();
        ManualResetEventSlim held = new ManualResetEventSlim(), release = new ManualResetEventSlim();
        // The holder takes the decoder's own monitor and keeps it until release is set; held makes
        // sure the lock is taken before mypubmethod runs.
        Thread holder = new Thread(() => { lock (decoder) { held.Set(); release.Wait(); } });
        holder.Start();
        held.Wait();
        // mypubmethod must return Error1 instead of waiting for that lock.
        Assert.Equal((byte)Error.Error1, decoder.mypubmethod(1, null, out byte[] result));
        Assert.Empty(result);
        release.Set();
        holder.Join();
    }
}

public class PopulateTests
{
    [Fact]
    public void SeriesSetPopulateStepsBy100AndReplacesTheEarlierData()
    {
        SeriesSet set = new SeriesSet();
        // The second call must fully replace the first: for 4 the summary steps by 100 from 0,
        // giving 0, 100, 200, 300, with 2 series of 4 values.
        set.Populate(10, 3);
        set.Populate(4, 2);
        Assert.Equal(new double[] { 0, 100, 200, 300 }, set.Summary.Values);
        Assert.Equal(2, set.SeriesCount);
        Assert.Equal(2, set.Series.Length);
        Assert.All(set.Series, s => Assert.Equal(4, s.Values.Length));
    }

    [Fact]
    public void NoiseSamplerPopulateStepsBy100AndReplacesTheEarlierData()
    {
        NoiseSampler sampler = new NoiseSampler();
        sampler.Populate(10, 3);
        sampler.Populate(4, 2);
        // Same replacement rule; each row's values must also lie between 0 and 1.44e9.
        Assert.Equal(new double[] { 0, 100, 200, 300 }, sampler.Header.Values);
        Assert.Equal(4, sampler.SampleCount);
        Assert.Equal(2, sampler.RowCount);
        Assert.Equal(2, sampler.Rows.Length);
        Assert.All(sampler.Rows, c => Assert.Equal(4, c.Values.Length));
        Assert.All(sampler.Rows, c => Assert.All(c.Values, v => Assert.InRange(v, 0, 1.44e9)));
    }
}

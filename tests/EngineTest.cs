using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a new run, as a new player with its own data folder.</summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        EngineHost.Reset();
        Application.persistentDataPath = Directory.CreateTempSubdirectory("gunqiu-test").FullName;
        main.bannerShown = false;
    }
}

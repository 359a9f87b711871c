using System;
using UnityEngine;
using Xunit;

// The engine stand-in and the ad service keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test leaves an empty scene, on a desktop.
public abstract class SceneTest : IDisposable
{
	public void Dispose()
	{
		// Destroyed objects compare equal to null, so cached singletons are looked up anew.
		Engine.Clear();
		Application.isMobilePlatform = false;
	}
}

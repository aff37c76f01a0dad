using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest {
	protected readonly StringWriter log = new StringWriter();

	protected GameTest() {
		Host.Reset();
		BonusLevelManager.IsBonusLevelActive = false;
		Console.SetError(log);
	}
}

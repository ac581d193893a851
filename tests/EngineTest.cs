// Each test starts the stand-in engine afresh and builds only what its script needs, as a scene file would hold
// it, with the example's helpers (Program.Obj, Add, Fill, Step, Click).
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
	protected EngineTest()
	{
		Engine.Reset();
		SceneManager.sceneBuilders["Loading"] = () => { };
		SceneManager.sceneBuilders["MenuManager"] = () => { };
	}

	/// <summary>Loads a scene that the build makes: its public fields are set before any Awake.</summary>
	protected static void Load(Action build)
	{
		SceneManager.sceneBuilders["Test"] = build;
		SceneManager.LoadScene("Test");
	}
}

/*
 * Checks that Instance returns the scene's own component, or a new object named after the type
 * when there is none, and that the simple singleton kinds each hand back a single instance.
 */
using UnityEngine;
using Xunit;

public class SingletonTests : SceneTest
{
	class Settings : CustomSimpleSingleton<Settings> { }

	class GameData : CustomSingleton<GameData>
	{
		GameData() { }
	}

	[Fact]
	public void EachSingletonIsTheOneOfTheSceneOrMadeWhenThereIsNone()
	{
		SoundManager sound = new GameObject().AddComponent<SoundManager>();
		Assert.Equal(sound, CustomUnitySingletonPersistent<SoundManager>.Instance);

		UserInterface made = CustomUnitySingleton<UserInterface>.Instance;
		Assert.Equal("UserInterface", made.gameObject.name);
		Assert.Same(made, CustomUnitySingleton<UserInterface>.Instance);

		// Clearing destroys the found SoundManager, which then compares equal to null, so Instance
		// searches again and makes a new one.
		Engine.Clear();
		Assert.NotEqual(sound, CustomUnitySingletonPersistent<SoundManager>.Instance);
		Assert.NotNull(CustomSimpleSingleton<Settings>.Instance);
		Assert.Same(CustomSimpleSingleton<Settings>.Instance, Settings.Instance);
		Assert.NotNull(CustomSingleton<GameData>.Instance);
	}
}

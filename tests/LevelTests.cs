using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The level's flow: timer, pause, end screen, replay, loading, menu, level select and tutorial book.
/// </summary>
public class LevelTests {
	public LevelTests() { Scene.Reset(); }

	[Fact]
	public void J01_timer_counts_as_m_ss_hh_and_stands_still_while_paused() {
		Level level = new Level();
		Scene.Frames(75.5f,0.5f);
		Assert.Equal("1:15:50",level.time.text);
		Scene.Click(level.stop);
		Scene.Frames(2,0.5f);
		Assert.Equal("1:15:50",level.time.text);
	}
}

/*
 * Checks the mission catalogue that Config builds and the Utils lookups over it. The 24 missions
 * each need a star count equal to their position, carry the "imageNotFound" fallback image and map
 * from Id back to position, while an unknown Id gives -1. A second test sets Config.Quality to -1,
 * 0 and 1 and expects Utils.QualityToV3 to pick x, y or z of (1, 2, 3). Parallel runs are switched
 * off for the whole assembly because the tests share static state such as Config.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CatalogueTests
{
	[Fact]
	public void ConfigBuildsTheCatalogueWithUnlockCostsAndFallbackImages()
	{
		Assert.Equal(24, Config.AllMissions.Count);
		for (int i = 0; i < 24; i++)
		{
			Assert.Equal(i, Config.AllMissions[i].starsToUnlock);
			Assert.Equal("imageNotFound", Config.AllMissions[i].missionImage.name);
			Assert.Equal(i, Utils.MissionGetPosFromId(Config.AllMissions[i].Id));
		}
		Assert.Equal(-1, Utils.MissionGetPosFromId(999));
	}

	[Theory]
	[InlineData(-1, 1f)]
	[InlineData(0, 2f)]
	[InlineData(1, 3f)]
	public void QualityPicksItsComponent(int quality, float expected)
	{
		// Config.Quality is static and read by every test, so the earlier value is put back after
		// the check.
		int saved = Config.Quality;
		Config.Quality = quality;
		Assert.Equal(expected, Utils.QualityToV3(new Vector3(1f, 2f, 3f)));
		Config.Quality = saved;
	}
}

using UnityEngine;
using Xunit;

public class PointsTests
{
	[Fact]
	public void Pickups_StarCountIsPaddedToThreeDigits()
	{
		Host.Reset();
		var menu = new GameObject("Menu");
		pointsGestor points = menu.AddComponent<pointsGestor>();
		points.sprite = new GameObject("TextEstrelles").AddComponent<tk2dTextMesh>();
		for (int i = 0; i < 7; i++)
		{
			points.cogeEstrella();
		}
		Assert.Equal("007", points.sprite.committedText);
	}
}

/*
 * Checks that IsSameOrSubclassOf on a component is true for its own type and for a base type, and
 * false for an unrelated type and for a null component.
 */
using DG.Tweening;
using UnityEngine;
using Xunit;

public class ExtensionsTests
{
	[Fact]
	public void IsSameOrSubclassOf_answers_for_the_type_its_subtypes_and_null()
	{
		var g = new GameObject("Thing");
		Component renderer = g.AddComponent<SpriteRenderer>();
		Assert.True(renderer.IsSameOrSubclassOf<SpriteRenderer>());
		Assert.True(renderer.IsSameOrSubclassOf<Renderer>());
		Assert.False(renderer.IsSameOrSubclassOf<BoxCollider>());
		Assert.False(((Component)null).IsSameOrSubclassOf<Renderer>());
	}
}

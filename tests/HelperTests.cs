/*
 * Calls the static helpers of MyFunction, DateSaveLoad and ObjHitHoukou directly. It covers number
 * formatting, shuffles, list copies, debug dumps, array save and load through PlayerPrefs, and the
 * side on which one box hits another. Saved arrays are checked after PlayerPrefs.Save and a fresh
 * Game.Boot on the same folder, so the loads read the file.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class HelperTests : Play
{
	[Fact]
	public void CommaGroupsLongNumbersAndLeavesShortOnes()
	{
		// Commas go every three digits from the right and the minus sign is not counted, so
		// -123456 gets one comma and -123 none.
		Assert.Equal("999", MyFunction.Comma(999));
		Assert.Equal("1,000", MyFunction.Comma(1000));
		Assert.Equal("12,345", MyFunction.Comma(12345));
		Assert.Equal("1,234,567", MyFunction.Comma(1234567));
		Assert.Equal("-123", MyFunction.Comma(-123));
		Assert.Equal("-1,234", MyFunction.Comma(-1234));
		Assert.Equal("-123,456", MyFunction.Comma(-123456));
	}

	[Fact]
	public void NumbersArePaddedWithZeros()
	{
		// Suuji10 pads to four digits. SuujiZero pads to the given width after the prefix and
		// keeps wider numbers whole, so 1234 at width 3 stays 1234.
		Assert.Equal("0005", MyFunction.Suuji10(5));
		Assert.Equal("0042", MyFunction.Suuji10(42));
		Assert.Equal("img007", MyFunction.SuujiZero("img", 3, 7));
		Assert.Equal("img1234", MyFunction.SuujiZero("img", 3, 1234));
	}

	[Fact]
	public void TheShufflesKeepTheElements()
	{
		int[] numbers = Enumerable.Range(0, 20).ToArray();
		// The Shuffle extension returns a new array and leaves numbers in order. ShuffleIntAry and
		// ShuffleIntList shuffle in place and return the very instance they got.
		int[] copy = numbers.Shuffle();
		Assert.Equal(Enumerable.Range(0, 20), numbers);
		Assert.Equal(numbers, copy.OrderBy(n => n));
		Assert.Same(numbers, MyFunction.ShuffleIntAry(numbers));
		List<int> list = Enumerable.Range(0, 20).ToList();
		Assert.Same(list, MyFunction.ShuffleIntList(list));
		Assert.Equal(Enumerable.Range(0, 20), list.OrderBy(n => n));
	}

	[Fact]
	public void ListCopiesStandApartAndDumpsListTheElements()
	{
		List<int> ints = new List<int> { 1, 2 };
		List<int> intCopy = MyFunction.ListCopyInt(ints);
		List<float> floatCopy = MyFunction.ListCopyFloat(new List<float> { 0.5f });
		List<string> stringCopy = MyFunction.ListCopyString(new List<string> { "a" });
		// Adding to the source after copying shows that each copy is a separate list.
		ints.Add(3);
		Assert.Equal(new[] { 1, 2 }, intCopy);
		Assert.Equal(new[] { 0.5f }, floatCopy);
		Assert.Equal(new[] { "a" }, stringCopy);
		Printed();
		MyFunction.DebugInt(new[] { 1, 2 });
		MyFunction.DebugBool(new[] { true });
		MyFunction.DebugListInt(intCopy);
		MyFunction.DebugListFloat(floatCopy);
		DateSaveLoad.Bild_Int(new[] { 7 });
		DateSaveLoad.Bild_Float(new[] { 0.5f });
		DateSaveLoad.Bild_String(new[] { "s" });
		// Each Debug helper prints one line: a fixed prefix, then every element followed by a
		// comma. Each Bild_ helper prints every element on its own line as [index]value.
		Assert.Equal("配列1,2,\n配列True,\n配列1,2,\n配列0.5,\n[0]7\n[0]0.5\n[0]s\n", Printed());
	}

	[Fact]
	public void FloatStringAndTwoDimensionalArraysAreSavedAndLoaded()
	{
		DateSaveLoad.Save_Float("f", new[] { 0.5f, 1.5f });
		DateSaveLoad.Save_String("s", new[] { "a", "b" });
		// The two size arguments are columns, then rows: {{1, 2}} is one row of two, so it is
		// passed 2, 1.
		DateSaveLoad.Save_Float_2jigen("g", new float[,] { { 1f, 2f } }, 2, 1);
		DateSaveLoad.Save_String_2jigen("t", new string[,] { { "x" }, { "y" } }, 1, 2);
		PlayerPrefs.Save();
		Game.Boot(save);
		Assert.Equal(new[] { 0.5f, 1.5f }, DateSaveLoad.Load_Float("f", 2));
		Assert.Equal(new[] { "a", "b" }, DateSaveLoad.Load_String("s", 2));
		Assert.Equal(new float[,] { { 1f, 2f } }, DateSaveLoad.Load_Float_2jigen("g", 2, 1));
		Assert.Equal(new string[,] { { "x" }, { "y" } }, DateSaveLoad.Load_String_2jigen("t", 1, 2));
		// For a key never saved, Syoki_Int_2jigen gives a zero array, here int[2, 3].
		Assert.Equal(new int[2, 3], DateSaveLoad.Syoki_Int_2jigen("z", 2, 3));
	}

	static GameObject box(float x, float y)
	{
		GameObject go = new GameObject("Box");
		go.transform.position = new Vector3(x, y, 0f);
		go.AddComponent<BoxCollider2D>();
		GameObject sprite = new GameObject("Sprite");
		sprite.transform.parent = go.transform;
		sprite.AddComponent<SpriteRenderer>();
		return go;
	}

	[Fact]
	public void BoxHitPlaceTellsTheSideOfTheHit()
	{
		GameObject enemy = box(0f, 0f);
		// Against the enemy at the origin, a box above gives 1, to the right 2, below 3 and to the
		// left 4. At (±0.5, 0.3) the side wins over the small height.
		Assert.Equal(1, ObjHitHoukou.BoxHitPlace(box(0f, 2f), enemy));
		Assert.Equal(2, ObjHitHoukou.BoxHitPlace(box(0.5f, 0.3f), enemy));
		Assert.Equal(3, ObjHitHoukou.BoxHitPlace(box(0f, -2f), enemy));
		Assert.Equal(4, ObjHitHoukou.BoxHitPlace(box(-0.5f, 0.3f), enemy));
	}
}

/*
 * Tests for language choice and for the completeness of the translation tables. One test hovers
 * flagSelector, clicks a flag, and then checks the labels, the flag sprite and the small and large
 * font replacements. The other walks every E_Flag by reflection and checks each non-default
 * language id against the public fields of L.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LanguageTests
{
	static string Text(string name) { return Host.Find(name).GetComponent<UILabel>().text; }

	static void Pick(string flag)
	{
		// Hovering opens the flag list; the clicked flag is gone afterwards, showing the list
		// closed.
		Assert.True(Host.Hover("flagSelector"));
		Assert.True(Host.Click(flag));
		Assert.Null(Host.Find(flag));
	}

	[Fact]
	public void AFlagClickShowsItsLanguageAndUSBringsTheDefaultBack()
	{
		Fresh.Start();
		Assert.Equal("START GAME", Text("lbStart"));
		UIFlagSelector selector = Host.Find("flagSelector").GetComponent<UIFlagSelector>();

		Pick("flag_CN");
		Assert.Equal("开始游戏", Text("lbStart"));
		Assert.Equal("简体中文", Text("lbLanguage"));
		Assert.Equal("flag_CN", selector.spriteFlag.spriteName);
		Assert.Equal("fontSmallCN", selector.refSmallFont.replacement.name);
		Assert.Equal("fontLargeCN", selector.refLargeFont.replacement.name);

		Pick("flag_TR");
		Assert.Equal("Türkçe", Text("lbLanguage"));
		Assert.Equal(BombItLocalization.TR.BTN_HOWTOPLAY, Text("lbHowToPlay"));
		// Unlike Chinese, Turkish uses the selector's default small font.
		Assert.Same(selector.defSmallFont, selector.refSmallFont.replacement);

		Pick("flag_US");
		Assert.Equal("START GAME", Text("lbStart"));
		Assert.Equal("English (US)", Text("lbLanguage"));
		Assert.Equal("English (US)", BombItLocalization.L.LB_LANGUAGE);
	}

	[Fact]
	public void EveryFlagsTableHoldsEveryFieldOfL()
	{
		Fresh.Start();
		UIFlagSelector selector = Host.Find("flagSelector").GetComponent<UIFlagSelector>();
		// getLanguageId is non-public, so it is reached by reflection and yields a type name
		// inside BombItLocalization.
		MethodInfo languageId = typeof(UIFlagSelector).GetMethod("getLanguageId", BindingFlags.Instance | BindingFlags.NonPublic);
		foreach (UIFlagSelector.E_Flag flag in Enum.GetValues(typeof(UIFlagSelector.E_Flag)))
		{
			string id = (string)languageId.Invoke(selector, new object[] { flag });
			// The default language is skipped; only the other ids are looked up as types.
			if (id == BombItLocalization.L.DefaultLanguage) continue;
			Type table = typeof(BombItLocalization.L).Assembly.GetType("BombItLocalization." + id);
			Assert.True(table != null, "no table " + id);
			foreach (FieldInfo field in typeof(BombItLocalization.L).GetFields())
			{
				FieldInfo text = table.GetField(field.Name);
				// A field that is missing, null, empty or not a string fails the test, and the
				// message names the language and the field.
				Assert.True(text != null && !string.IsNullOrEmpty(text.GetValue(null) as string), id + " lacks " + field.Name);
			}
		}
	}
}

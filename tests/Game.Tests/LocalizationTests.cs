/*
 * Checks localization: texts and names for each language, system-language detection with its
 * analytics event, that no visible text is a raw key in any language, plural forms, milestone
 * names and store prices. Use switches a started Localization to a language and calls Init. The
 * tests need that call before they read the new texts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using Lang = Localization.Lang;

public class LocalizationTests
{
    static Localization Start() => ContentTests.Start<Localization>();

    static Localization Use(Lang language)
    {
        var lang = Start();
        lang.language = language;
        lang.Init();
        return lang;
    }

    [Fact]
    public void TextsComeFromTheLanguageInUseAndChangeWithIt()
    {
        var lang = Start();
        Assert.Equal("Floor", lang.FLOOR);
        Assert.Equal("Office", lang.GetTypeName(1));
        Assert.Equal("Wooden", lang.GetTierName(0));

        lang.language = Lang.RUSSIAN;
        // Init after a language change reloads the texts. Setting the moon location renames the
        // tiers, and two frames later the floor label shows Russian text using one of the plural
        // forms of блок.
        lang.Init();
        Assert.Equal("Этаж", lang.FLOOR);
        Assert.Equal("Кв.", lang.GetTypeName(0, true));
        Assert.Equal("Кот", lang.GetCharacterDisplayedName("cat"));
        lang.SetLocation("moon");
        Assert.Equal("Лунный домик", lang.GetTierName(0));
        Player.Frames(2);
        Assert.Matches("Floor 1 text=\"Этаж 1: .+ Лунный .+ (блок|блока|блоков)\"", Player.Scene());
    }

    [Fact]
    public void TheSystemLanguagePicksTheLanguageAndIsReported()
    {
        Application.systemLanguage = SystemLanguage.Portuguese;
        Firebase.Analytics.FirebaseAnalytics.Events.Clear();
        var lang = Start();
        // The system language is set only for the start and restored right after, so later tests
        // run in English.
        Application.systemLanguage = SystemLanguage.English;
        Player.Frames(2);

        Assert.Equal(Lang.PORTUGESE, lang.language);
        Assert.Contains("Floor 1 text=\"Andar 1: ", Player.Scene());
        // The language event carries the system language name and the chosen enum name, in that
        // order.
        Assert.Contains(Firebase.Analytics.FirebaseAnalytics.Events, e => e.Name == "language" && e.Parameters.Select(p => p.Value).SequenceEqual(new object[] { "Portuguese", "PORTUGESE" }));
    }

    [Fact]
    public void NoTextOnTheScreenIsShownAsItsKeyInAnyLanguage()
    {
        try
        {
            foreach (SystemLanguage language in System.Enum.GetValues<SystemLanguage>())
            {
                Application.systemLanguage = language;
                TestGame.Start();
                // A word followed by an underscore and more word characters at the start of a text
                // is the shape of a key shown in place of its text. The finally block restores
                // English even if one language fails.
                Assert.DoesNotMatch("text=\"[A-Za-z]+_\\w+", Player.Scene());
            }
        }
        finally
        {
            Application.systemLanguage = SystemLanguage.English;
        }
    }

    [Theory]
    [InlineData(Lang.ENGLISH, 1, "floor")]
    [InlineData(Lang.ENGLISH, 0, "floors")]
    [InlineData(Lang.FRENCH, 0, "étage")]
    [InlineData(Lang.RUSSIAN, 21, "этаж")]
    [InlineData(Lang.RUSSIAN, 3, "этажа")]
    [InlineData(Lang.RUSSIAN, 12, "этажей")]
    [InlineData(Lang.POLISH, 1, "piętro")]
    [InlineData(Lang.POLISH, 21, "pięter")]
    [InlineData(Lang.INDONESIAN, 5, "lantai")]
    public void APluralTakesTheFormTheLanguageGivesTheCount(Lang language, int count, string form)
    {
        // The cases follow each language's rules for counts: English 0 takes the plural but French
        // 0 the singular. Russian 21 takes the singular, 3 the few form and 12 the many form;
        // Polish 21 takes the many form; Indonesian keeps one form.
        Assert.Equal(form, Use(language).GetPlural("floor", count));
    }

    [Fact]
    public void MilestonesPricesAndAnUnknownKey()
    {
        // The milestones are replaced with a single milestone of id 2 so that Init names it, and
        // they are reset to null at the end.
        Milestones.milestones = new[] { new[] { new Milestones.Milestone { id = 2 } } };
        var lang = Use(Lang.SPANISH);
        lang.OnReceivedLocalizedPrices(new[] { new Product("gems_1", "0,99 €") });

        Assert.Equal("Hasta la Luna", Milestones.milestones[0][0].name);
        Assert.Equal("0,99 €", lang.prices["gems_1"]);
        // An unknown key comes back unchanged.
        Assert.Equal("no_such_key", lang["no_such_key"]);
        Milestones.milestones = null;
    }
}

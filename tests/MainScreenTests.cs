/*
 * Checks the main screen's controls against stored settings. These are the alerts label, the
 * distance slider and its text, the 151 check boxes with the select-all and sort buttons, and the
 * donate and help links. Boxes are found by their index as a view name and read both as CheckBox
 * objects and as lines of the printed screen. Each change is also checked through the values
 * stored in Utils.
 */
using Android.Widget;
using RangeSlider;

namespace PokeNotify.Tests;

public class MainScreenTests : PhoneTest
{
    /// <summary>
    /// Box views are named "0" to "150", the same index each box has in the stored active flags.
    /// </summary>
    static IEnumerable<CheckBox> Boxes(StandIn.Phone phone) =>
        Enumerable.Range(0, 151).Select(i => (CheckBox)phone.Find(i.ToString()));

    /// <summary>The check box lines of the printed screen, in the order shown.</summary>
    static string[] BoxLines(StandIn.Phone phone) =>
        phone.Screen().Split('\n').Where(line => line.Length > 0 && char.IsDigit(line[0])).ToArray();

    [Fact]
    public void LaunchShowsTheSavedSettings()
    {
        var phone = Launch(setUp: () =>
        {
            Utils.setNotificationsStatus(true);
            Utils.setMinDistanceToNotifyOn(100);
            Utils.setMaxDistanceToNotifyOn(2500);
            // 152 flags are stored while 151 boxes are shown, and the assertions look only at the
            // boxes.
            Utils.setActivePokemon(Enumerable.Repeat(true, 152).ToArray());
        });

        Assert.Equal(AppString(phone, Resource.String.NotificationsButtonEnabled), Text(phone, "notificationEnableDisable"));
        Assert.Equal(string.Format(AppString(phone, Resource.String.NotifyOnTextFormat), 100, 2500), Text(phone, "distanceToNotifyOnText"));
        // Only the right thumb is read back here, while the text covers both distances.
        Assert.Equal(2500, ((RangeSliderView)phone.Find("distanceToNotifyOn")).RightValue);
        Assert.Equal(AppString(phone, Resource.String.UnselectAll), Text(phone, "selectAll"));
        Assert.Equal(AppString(phone, Resource.String.RestoreDefaultSort), Text(phone, "sort"));
        Assert.Equal(151, BoxLines(phone).Length);
        Assert.All(Boxes(phone), box => Assert.True(box.Checked));
        // Box 150, the last index, carries the last name in the list.
        Assert.Equal("Mew", ((CheckBox)phone.Find("150")).Text);
    }

    [Fact]
    public void TappingABoxFlipsAndSavesItsFlag()
    {
        var phone = Launch();
        phone.Tap("15");

        Assert.True(((CheckBox)phone.Find("15")).Checked);
        // The first set flag is at index 15, the box that was tapped.
        Assert.Equal(15, Array.IndexOf(Utils.getActivePokemon(), true));
        phone.Tap("15");
        Assert.DoesNotContain(true, Utils.getActivePokemon());
    }

    [Fact]
    public void SelectAllSetsEveryBoxAndFlipsTheLabel()
    {
        // An all-false store starts the label at "select all", the opposite of the launch test.
        var phone = Launch(setUp: () => Utils.setActivePokemon(new bool[152]));
        Assert.Equal(AppString(phone, Resource.String.SelectAll), Text(phone, "selectAll"));

        phone.Tap("selectAll");
        Assert.All(Boxes(phone), box => Assert.True(box.Checked));
        // Take(151) skips the stored entry past the shown boxes.
        Assert.All(Utils.getActivePokemon().Take(151), Assert.True);
        Assert.Equal(AppString(phone, Resource.String.UnselectAll), Text(phone, "selectAll"));

        phone.Tap("selectAll");
        Assert.All(Boxes(phone), box => Assert.False(box.Checked));
        Assert.DoesNotContain(true, Utils.getActivePokemon());
    }

    [Fact]
    public void SortFlipsBetweenAlphabeticalAndFileOrderUnderTheMatchingLabel()
    {
        var phone = Launch();

        // The label names what a tap does, so "Restore default sort" stands over the sorted list.
        Assert.Equal(AppString(phone, Resource.String.RestoreDefaultSort), Text(phone, "sort"));
        // The screen starts sorted by name, so Abra, stored at index 62, comes first, and the
        // pattern allows padding after the index.
        Assert.Matches(@"^62 +\[ \] Abra$", BoxLines(phone)[0]);

        phone.Tap("sort");
        Assert.Equal(AppString(phone, Resource.String.SortAlphabetically), Text(phone, "sort"));
        Assert.Matches(@"^0 +\[ \] Bulbasaur$", BoxLines(phone)[0]);

        phone.Tap("sort");
        // After sorting back, tapping "62" still sets flag 62, so a box keeps its index whatever
        // the display order.
        phone.Tap("62");
        Assert.Equal(62, Array.IndexOf(Utils.getActivePokemon(), true));
    }

    [Fact]
    public void SlidingSavesTheDistancesAndRewritesTheText()
    {
        var phone = Launch();
        // Moving the thumbs to 100 and 2500 should update both stored distances and the text.
        phone.Slide("distanceToNotifyOn", 100, 2500);

        Assert.Equal((100, 2500), (Utils.getMinDistanceToNotifyOn(), Utils.getMaxDistanceToNotifyOn()));
        Assert.Equal(string.Format(AppString(phone, Resource.String.NotifyOnTextFormat), 100, 2500), Text(phone, "distanceToNotifyOnText"));
    }

    [Fact]
    public void DonateAndHelpOpenTheirUrls()
    {
        var phone = Launch();
        phone.Tap("donate");
        phone.Tap("setupHelp");

        Assert.Equal(new[] { "http://links.example/donate", "http://links.example/help" }, phone.Opened);
    }
}

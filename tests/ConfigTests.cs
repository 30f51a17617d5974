/*
 * Runs a local HTTP server that answers every config request with the current body and counts the
 * requests. The app is then launched without stamping the config check time, so a fetch happens.
 * The tests cover the new-version, message and donation dialogs and the URLs their OK buttons
 * open. They also cover the 12-hour window between fetches and empty, incomplete or malformed
 * config.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace PokeNotify.Tests;

/// <summary>Normal launches against a config server that the test runs on 127.0.0.1.</summary>
public class ConfigTests : PhoneTest
{
    const string NewVersionAndMessage = """
        {"latestVersion": {"versionId": "5.1", "versionMessage": "Get 5.1", "versionDownloadUrl": "http://links.example/download"},
         "message": {"messageId": "m1", "messageText": "Hello", "messageUrl": "http://links.example/news"}}
        """;

    readonly HttpListener server = new HttpListener();
    /// <summary>
    /// The body is read each time a request is answered, so a test can change it before launching.
    /// </summary>
    string body = NewVersionAndMessage;
    int requests;

    public ConfigTests()
    {
        // Binding to port 0 lets the system pick a free port, and the listener is stopped right
        // away so HttpListener can take that port.
        var port = new TcpListener(IPAddress.Loopback, 0);
        port.Start();
        var url = $"http://127.0.0.1:{((IPEndPoint)port.LocalEndpoint).Port}/";
        port.Stop();
        server.Prefixes.Add(url);
        server.Start();
        Environment.SetEnvironmentVariable("CONFIG_URL", url + "config");
        Task.Run(async () =>
        {
            while (true)
            {
                var request = await server.GetContextAsync();
                // Interlocked is used because the count is raised on this background loop and read
                // on the test thread.
                Interlocked.Increment(ref requests);
                request.Response.Close(Encoding.UTF8.GetBytes(body), false);
            }
        });
    }

    /// <summary>
    /// Unlike Launch, this leaves the stored config check time as it is, so a fresh data folder
    /// (MinValue) fetches at launch.
    /// </summary>
    StandIn.Phone LaunchNormally(Action setUp = null) => LaunchAfter(setUp ?? (() => { }));

    static string[] Titles(StandIn.Phone phone) => phone.Dialogs.Select(dialog => dialog.Title).ToArray();

    [Fact]
    public void ANewVersionAMessageAndADonationRequestEachOpenTheirUrl()
    {
        // Five earlier uses make the donation request appear, while NothingNewShowsNoDialog sees
        // none after four.
        var phone = LaunchNormally(() => { for (var i = 0; i < 5; i++) Utils.incrementTimesAppUsed(); });
        Assert.Equal(new[] { Resource.String.NewVersionAvailable, Resource.String.Note, Resource.String.DonationAlertTitle }.Select(id => AppString(phone, id)), Titles(phone));

        // Dialogs are answered from the last shown back to the first: donation, then message, then
        // new version, as the opened URLs confirm.
        phone.Ok();
        Assert.True(Utils.getClickedDonatePopUp());
        phone.Ok();
        Assert.Equal("m1", Utils.getViewedMessage());
        phone.Ok();
        Assert.Equal(new[] { "http://links.example/donate", "http://links.example/news", "http://links.example/download" }, phone.Opened);

        // Clearing the check time forces a new fetch, and the stored donate click keeps the
        // donation request from coming back.
        Utils.setLastCheckedConfigTime(DateTime.MinValue);
        Assert.DoesNotContain(AppString(phone, Resource.String.DonationAlertTitle), Titles(LaunchNormally()));
    }

    [Fact]
    public void ARelaunchWithinTwelveHoursFetchesNothing()
    {
        LaunchNormally();
        // Eleven hours is inside the 12-hour window, so the second launch makes no request and the
        // count stays at 1.
        var phone = LaunchNormally(() => Utils.setLastCheckedConfigTime(DateTime.Now.AddHours(-11)));

        Assert.Equal(1, requests);
        Assert.Empty(phone.Dialogs);
    }

    [Fact]
    public void NothingNewShowsNoDialog()
    {
        body = body.Replace("5.1", "5.0");
        var phone = LaunchNormally(() =>
        {
            Utils.setViewedMessage("m1");
            for (var i = 0; i < 4; i++) Utils.incrementTimesAppUsed();
        });

        Assert.Equal(1, requests);
        Assert.Empty(phone.Dialogs);
    }

    [Fact]
    public void ACancelledMessageComesBackAtTheNextCheck()
    {
        body = body.Replace("5.1", "5.0");
        var phone = LaunchNormally();
        phone.Cancel();
        Assert.Null(Utils.getViewedMessage());

        // Thirteen hours is past the window, so the unviewed message is fetched and shown again.
        phone = LaunchNormally(() => Utils.setLastCheckedConfigTime(DateTime.Now.AddHours(-13)));
        Assert.Equal(new[] { AppString(phone, Resource.String.Note) }, Titles(phone));
    }

    [Fact]
    public void AnEmptyOrIncompleteConfigShowsNoDialog()
    {
        foreach (var incomplete in new[] { "", """{"message": {"messageId": "m1"}}""", """{"latestVersion": {"versionId": "5.1"}}""" })
        {
            body = incomplete;
            var phone = LaunchNormally(() => Utils.setLastCheckedConfigTime(DateTime.MinValue));
            Assert.Empty(phone.Dialogs);
        }
        // Each launch reset the check time to MinValue, so all three bodies were fetched.
        Assert.Equal(3, requests);
    }

    [Fact]
    public void AVersionThatIsNotANumberEndsTheApp()
    {
        body = body.Replace("5.1", "five");

        // Parsing "five" as a version throws out of the launch itself.
        Assert.Throws<Java.Lang.NumberFormatException>(() => LaunchNormally());
    }

    public override void Dispose()
    {
        server.Stop();
        Environment.SetEnvironmentVariable("CONFIG_URL", null);
        base.Dispose();
    }
}

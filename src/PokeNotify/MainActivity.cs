/*
 * Drives the main screen. It either handles the extras of a tapped alert or, on a normal launch,
 * checks the remote config, then loads the saved settings and wires up every control. The fields
 * notificationsEnabled and activePokemon are read once by loadSettings, which must run before the
 * setUp methods that use them, and each control writes its change straight back through Utils.
 * activePokemon is indexed by position in the bundled name list, and each checklist box takes that
 * position as its view Id, which is how the select-all button finds the boxes again.
 */
using Android.App;
using Android.Content;
using Android.Util;
using Android.OS;
using Android.Widget;
using Android.Locations;

using RangeSlider;
using Location.Droid;
using Android.Views;
using Location.Droid.Services;

using Android.Net;
using System;
using Newtonsoft.Json;
using System.Text;

using Newtonsoft.Json.Linq;

namespace PokeNotify
{
    [Activity(Label = "PokeNotify", MainLauncher = true, Icon = "@drawable/logo")]
    public class MainActivity : Activity
    {
        readonly string logTag = "MainActivity";

        bool notificationsEnabled;
		bool[] activePokemon;
        UnhandledExceptionEventHandler unhandledExceptionLogger;
        EventHandler<ServiceConnectedEventArgs> locationServiceConnectedHandler;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Only logs; the exception still takes its normal course.
            unhandledExceptionLogger = (sender, e) =>
            {
                Log.Debug(logTag, "Unhandled exception");
            };
            AppDomain.CurrentDomain.UnhandledException += unhandledExceptionLogger;

            // Set our view from the "main" layout resource
            SetContentView(Resource.Layout.Main);

            var incomingExtras = Intent.Extras;
            // A launch from a tapped alert carries extras, and in that case the remote config
            // check is skipped for this launch.
            if (incomingExtras != null)
            {
                onPokemonNotificationClick(incomingExtras);
            }
            else
            {
                checkConfig();
            }

            // Must come before the setUp calls below, since they read notificationsEnabled and
            // activePokemon.
            loadSettings();
            setUpLoginButton();
            setUpNotificationsButton();
            setUpDonateButton();
            setUpHelpButton();
            setUpSelectAllButton();

            setUpNotifyOnDistancePicker();
            // Must run before setUpPokemonChecklist, which reads the sort button's label to choose
            // the order.
            setUpSortButton();
            setUpPokemonChecklist();

            // Subscribe to location changes (fires when the activity is active); OnDestroy
            // unsubscribes, so a destroyed activity is neither kept nor called.
            locationServiceConnectedHandler = (object sender, ServiceConnectedEventArgs e) =>
            {
                Log.Debug(logTag, "ServiceConnected Event Raised");
                // notifies us of location changes from the system
                App.Current.LocationService.LocationChanged += HandleLocationChanged;
                //notifies us of user changes to location provider (Wi-Fi, GPS)
                App.Current.LocationService.ProviderDisabled += HandleProviderDisabled;
                App.Current.LocationService.ProviderEnabled += HandleProviderEnabled;
                App.Current.LocationService.StatusChanged += HandleStatusChanged;

                // Uses the saved status, so updates resume on launch only if alerts were left
                // switched on. The handlers above are attached each time the service-connected
                // event fires.
                if (notificationsEnabled)
                {
                    App.Current.StartLocationUpdates();
                }
            };
            App.Current.LocationServiceConnected += locationServiceConnectedHandler;
        }

        /// <summary>
        /// Runs at most once every 12 hours. The timestamp is saved before the fetch, so a failed
        /// or empty fetch also waits 12 hours. It can then show up to three dialogs in turn: a
        /// newer version, an unseen message, and a donation request.
        /// </summary>
        public async void checkConfig()
        {
            var lastCheckedConfigTime = Utils.getLastCheckedConfigTime();
            var timeSinceLastCheckedConfig = DateTime.Now - lastCheckedConfigTime;
            if (timeSinceLastCheckedConfig.TotalHours < Constants.NUM_HOURS_TO_CACHE_CLOUD_CONFIG)
            {
                return;
            }
            Utils.setLastCheckedConfigTime(DateTime.Now);

            var configInfo = await Utils.getConfigInfo();
            if (configInfo == null || configInfo.latestVersion == null || configInfo.message == null)
            {
                return;
            }
            // Versions are compared as decimals against the fixed current "5.0", so a remote
            // versionId of "5.1" shows the dialog and "5.0" does not. A versionId that is not a
            // number throws here.
            var latestVersionAvailable = Java.Lang.Double.ParseDouble(configInfo.latestVersion.versionId);
            var currentVersion = Java.Lang.Double.ParseDouble(Constants.CURRENT_VERSION_ID);
            if (currentVersion < latestVersionAvailable)
            {
                new AlertDialog.Builder(this)
                       .SetMessage(configInfo.latestVersion.versionMessage)
                       .SetTitle(GetString(Resource.String.NewVersionAvailable))
                       .SetPositiveButton(GetString(Resource.String.Okay), (sender, args) =>
                       {
                           var uri = Android.Net.Uri.Parse(configInfo.latestVersion.versionDownloadUrl);
                           var intent = new Intent(Intent.ActionView, uri);
                           this.StartActivity(intent);
                       })
                       .SetNegativeButton(GetString(Resource.String.Cancel), (sender, args) =>
                       {
                           //Do nothing
                       })
                       .Show();
            }

            // Only Okay records the message id; Cancel leaves it unseen, so it returns on the next
            // 12-hourly check.
            if (!configInfo.message.messageId.Equals(Utils.getViewedMessage()))
            {
                new AlertDialog.Builder(this)
                       .SetMessage(configInfo.message.messageText)
                       .SetTitle(GetString(Resource.String.Note))
                       .SetPositiveButton(GetString(Resource.String.Okay), (sender, args) =>
                       {
                           if (configInfo.message.messageUrl != null) {
                                var uri = Android.Net.Uri.Parse(configInfo.message.messageUrl);
                                var intent = new Intent(Intent.ActionView, uri);
                                this.StartActivity(intent);
                           }

                           Utils.setViewedMessage(configInfo.message.messageId);
                       })
                       .SetNegativeButton(GetString(Resource.String.Cancel), (sender, args) =>
                       {
                           //Do nothing
                       })
                       .Show();
            }

            // The counter rises only when an alert is opened, so this asks after five opened
            // alerts and stops once Donate has been tapped.
            if (Utils.getTimesAppUsed() >= Constants.NUM_TIMES_USED_APP_BEFORE_ASK_TO_DONATE && !Utils.getClickedDonatePopUp())
            {
                new AlertDialog.Builder(this)
                   .SetMessage(GetString(Resource.String.DonationAlertMessage))
                   .SetTitle(GetString(Resource.String.DonationAlertTitle))
                   .SetPositiveButton(GetString(Resource.String.Donate), (sender, args) =>
                   {
                       goToDonateUrl();
                       Utils.setClickedDonatePopUp();
                   })
                   .SetNegativeButton(GetString(Resource.String.Cancel), (sender, args) =>
                   {
                       //Do nothing
                   })
                   .Show();
            }
        }

        protected override void OnPause()
        {
            Log.Debug(logTag, "Location app is moving to background");
            base.OnPause();
        }

        protected override void OnResume()
        {
            Log.Debug(logTag, "Location app is moving into foreground");
            base.OnResume();
        }

        /// <summary>
        /// Removes the handlers that OnCreate put on app-wide events, clears the creature being
        /// searched for, so it does not outlive the activity, then calls notifyRunning with false.
        /// </summary>
        protected override void OnDestroy()
        {
            Log.Debug(logTag, "Location app is becoming inactive");
            base.OnDestroy();
            AppDomain.CurrentDomain.UnhandledException -= unhandledExceptionLogger;
            App.Current.LocationServiceConnected -= locationServiceConnectedHandler;
            if (App.Current.LocationService != null)
            {
                App.Current.LocationService.LocationChanged -= HandleLocationChanged;
                App.Current.LocationService.ProviderDisabled -= HandleProviderDisabled;
                App.Current.LocationService.ProviderEnabled -= HandleProviderEnabled;
                App.Current.LocationService.StatusChanged -= HandleStatusChanged;
            }
            Utils.setPokemonToSearchFor(null);
            Notifications.notifyRunning(false, false, this);
        }

        protected void loadSettings()
        {
            notificationsEnabled = Utils.getNotificationsStatus();
			activePokemon = Utils.getActivePokemon();
        }

        /// <summary>
        /// The slider's 0 to 3000 m range matches the storage defaults. Each thumb move is
        /// truncated to whole meters and saved, then the label is rebuilt from storage.
        /// </summary>
        protected void setUpNotifyOnDistancePicker()
        {
            var distanceToNotifyOn = FindViewById<RangeSliderView>(Resource.Id.distanceToNotifyOn);
            distanceToNotifyOn.MaxValue = 3000;
            distanceToNotifyOn.MinValue = 0;
            distanceToNotifyOn.LeftValue = Utils.getMinDistanceToNotifyOn();
            distanceToNotifyOn.RightValue = Utils.getMaxDistanceToNotifyOn();
            distanceToNotifyOn.LeftValueChanged += (float value) =>
            {
                Utils.setMinDistanceToNotifyOn((int)distanceToNotifyOn.LeftValue);
                setDistanceToNotifyOnText();
            };
            distanceToNotifyOn.RightValueChanged += (float value) =>
            {
                Utils.setMaxDistanceToNotifyOn((int)distanceToNotifyOn.RightValue);
                setDistanceToNotifyOnText();
            };

            setDistanceToNotifyOnText();
        }

        protected void setUpLoginButton()
		{
		}

		/// <summary>
		/// newState is true when the label reads SelectAll. A click then sets every flag and every
		/// box with Id 0..n-1 to that state and saves once. This relies on the checklist boxes
		/// existing by click time, and on activePokemon having at least as many entries as the name
		/// list.
		/// </summary>
		protected void setUpSelectAllButton()
		{
			String[] pokemonNames = Utils.getPokemonList(this);
			var selectAllButton = FindViewById<Button>(Resource.Id.selectAll);
			selectAllButton.Click += (object sender, EventArgs e) => {
				var newState = selectAllButton.Text.Equals(GetString(Resource.String.SelectAll));
				selectAllButton.Text = newState ? GetString(Resource.String.UnselectAll) : GetString(Resource.String.SelectAll);

                for (int i = 0; i < pokemonNames.Length; ++i)
				{
                    var currentCheckBox = FindViewById<CheckBox>(i);
					currentCheckBox.Checked = newState;
					activePokemon[i] = newState;
				}

				Utils.setActivePokemon(activePokemon);
			};

            // On first display the label offers SelectAll if any creature is off, and UnselectAll
            // only when all are on.
            bool shouldSelectAll = false;
            for (int i = 0; i < pokemonNames.Length; ++i)
			{
				if (!activePokemon[i])
				{
                    shouldSelectAll = true;
					break;
				}
			}
            selectAllButton.Text = shouldSelectAll ? GetString(Resource.String.SelectAll) : GetString(Resource.String.UnselectAll);
		}

		/// <summary>
		/// The label names what a tap will do, so the checklist is sorted alphabetically whenever it
		/// reads RestoreDefaultSort. It starts at RestoreDefaultSort, so the first build is
		/// alphabetical, and each click flips the label and rebuilds the list.
		/// </summary>
		protected void setUpSortButton()
        {
            var sortButton = FindViewById<Button>(Resource.Id.sort);
            sortButton.Click += (object sender, EventArgs e) => {
                var newState = sortButton.Text.Equals(GetString(Resource.String.SortAlphabetically));
                sortButton.Text = newState ? GetString(Resource.String.RestoreDefaultSort) : GetString(Resource.String.SortAlphabetically);

                setUpPokemonChecklist();
            };
            sortButton.Text = GetString(Resource.String.RestoreDefaultSort);
        }

        protected void setUpDonateButton()
        {
            var donateButton = FindViewById<Button>(Resource.Id.donate);
            donateButton.Click += (object sender, EventArgs e) => {
                goToDonateUrl();
            };
            donateButton.Text = GetString(Resource.String.Donate);
        }

        protected void setUpHelpButton()
        {
            var helpButton = FindViewById<Button>(Resource.Id.setupHelp);
            helpButton.Click += (object sender, EventArgs e) => {
                var uri = Android.Net.Uri.Parse("http://links.example/help");
                var intent = new Intent(Intent.ActionView, uri);
                this.StartActivity(intent);
            };
            helpButton.Text = GetString(Resource.String.Help);
        }

		/// <summary>
		/// Each click flips the field, relabels, saves, and calls notifyRunning with the new state.
		/// Switching off also clears the stored search target and stops location updates.
		/// </summary>
		protected void setUpNotificationsButton()
		{
				var notificationEnableDisableButton = FindViewById<Button>(Resource.Id.notificationEnableDisable);
				notificationEnableDisableButton.Click += (object sender, EventArgs e) => {
					notificationsEnabled = !notificationsEnabled;

					notificationEnableDisableButton.Text = notificationsEnabled ? GetString(Resource.String.NotificationsButtonEnabled) : GetString(Resource.String.NotificationsButtonDisabled);
					Utils.setNotificationsStatus(notificationsEnabled);

					Notifications.notifyRunning(notificationsEnabled, false, this);
					if (notificationsEnabled)
					{
                        App.Current.StartLocationUpdates();
					}
					else
					{
                        Utils.setPokemonToSearchFor(null);
                        App.Current.StopLocationUpdates();
					}
				};
				notificationEnableDisableButton.Text = notificationsEnabled ? GetString(Resource.String.NotificationsButtonEnabled) : GetString(Resource.String.NotificationsButtonDisabled);
		}

        /// <summary>
        /// Clears the layout and rebuilds one box per name in the chosen order. Each box's Id and
        /// flag come from the name's position in the unsorted list, found by linear search, so
        /// sorting never changes which flag a box controls.
        /// </summary>
        protected void setUpPokemonChecklist()
        {
            var layout = FindViewById<LinearLayout>(Resource.Id.list_view);
            layout.RemoveAllViews();

            var shouldSortAlphabetically = FindViewById<Button>(Resource.Id.sort).Text.Equals(GetString(Resource.String.RestoreDefaultSort));

            String[] pokemonNames = Utils.getPokemonList(this);
            String[] pokemonInDisplayOrder = Utils.getPokemonList(this);
            if (shouldSortAlphabetically)
            {
                Array.Sort(pokemonInDisplayOrder);
            }

            for (int i = 0; i < pokemonInDisplayOrder.Length; ++i)
            {
                var actualPokemonIndex = 0;
                for (int j = 0; j < pokemonNames.Length; ++j)
                {
                    if (pokemonNames[j] == pokemonInDisplayOrder[i])
                    {
                        actualPokemonIndex = j;
                    }
                }

                var currentCheckBox = new CheckBox(this);
                currentCheckBox.Id = actualPokemonIndex;
                currentCheckBox.Text = pokemonNames[actualPokemonIndex];
                currentCheckBox.Checked = activePokemon[actualPokemonIndex];
                // The click maps back to a flag by looking up the box's text in the unsorted
                // names, then saves the whole array.
                currentCheckBox.Click += (object element, EventArgs args) => {
                    var clickedCheckBox = (CheckBox)element;
                    activePokemon[Array.IndexOf(pokemonNames, clickedCheckBox.Text)] = clickedCheckBox.Checked;
                    Utils.setActivePokemon(activePokemon);
                };
                layout.AddView(currentCheckBox);
            }
        }

		//Event Handlers
		public void HandleLocationChanged(object sender, LocationChangedEventArgs e)
		{
			Log.Debug(logTag, "Foreground updating");

			RunOnUiThread(() =>
			{
				//Don't do anything, if you want to show things on the app
			});
		}

		/// <summary>
		/// The provider and status handlers only log.
		/// </summary>
		public void HandleProviderDisabled(object sender, ProviderDisabledEventArgs e)
		{
			Log.Debug(logTag, "Location provider disabled event raised");
		}

		public void HandleProviderEnabled(object sender, ProviderEnabledEventArgs e)
		{
			Log.Debug(logTag, "Location provider enabled event raised");
		}

		public void HandleStatusChanged(object sender, StatusChangedEventArgs e)
		{
			Log.Debug(logTag, "Location status changed, event raised");
		}

		/// <summary>
		/// A missing or zero "type" extra means the intent did not come from an alert, and nothing
		/// happens. Any other type also counts as one app use at the end.
		/// </summary>
		protected void onPokemonNotificationClick(Bundle extras)
		{
			var notificationTypeInt = extras.GetInt("type", 0);
			if (notificationTypeInt == 0) {
				return;
			}

            var notificationType = (GenericPokemon.GenericPokemonType)notificationTypeInt;
			var notificationPokemonName = extras.GetString("name");

			if (notificationType == GenericPokemon.GenericPokemonType.Catchable) {
				//Showing catchable pokemon notification activity
				var friendlyExpirationTime = extras.GetString("friendlyExpiration");
				var latitude = extras.GetDouble("lat");
				var longitude = extras.GetDouble("lon");
				// ToString follows the device culture, so a value such as 52,52 becomes 52.52
				// before it goes into the geo URI.
				var latitudeString = latitude.ToString().Replace(",", ".");
				var longitudeString = longitude.ToString().Replace(",", ".");
				var label = notificationPokemonName + " (until " + friendlyExpirationTime + ")";

				// Opens a map app at the point, with the label shown as the query name, then also
				// shows the tap-to-open bar in this screen.
				var uri = Android.Net.Uri.Parse("geo:" + latitudeString + "," + longitudeString + "?q=" + latitudeString + "," + longitudeString + "(" + label + ")");
				var intent = new Intent(Intent.ActionView, uri);
				this.StartActivity(intent);
				setPokePositionBar(latitudeString, longitudeString, label, notificationPokemonName);
			}
			else if (notificationType == GenericPokemon.GenericPokemonType.Nearby) {
				//Showing nearby pokemon notification activity
                var pokemonToSearchFor = (NearbyPokemon)Utils.getPokemonFromRawObject(JsonConvert.DeserializeObject<JToken>(extras.GetString("pokemonToSearchFor")));
                //Save this pokemon to search for, in the event that MainActivity is killed and comes back
                Utils.setPokemonToSearchFor(pokemonToSearchFor);
                // The enum name is lowercased for the message, so Northeast reads "northeast", and
                // Nearby is replaced by "nowhere".
                var direction = pokemonToSearchFor.approximateDirectionFromUser.ToString().ToLower();
                if (pokemonToSearchFor.approximateDirectionFromUser == Utils.Direction.Nearby) {
                    direction = "nowhere";
                }
                new AlertDialog.Builder(this)
                        .SetMessage(string.Format(GetString(Resource.String.PokemonNearbyNotificationDescription), pokemonToSearchFor.name, direction))
                        .SetTitle(string.Format(GetString(Resource.String.NearbyPokemonAlert), pokemonToSearchFor.name))
                        .SetPositiveButton(GetString(Resource.String.Okay), (dialogSender, dialogArgs) =>
                        {
                            //Keep tracking nearby pokemon
                        })
                        .Show();
			}

            Utils.incrementTimesAppUsed();
		}

		/// <summary>
		/// Shows a text bar naming the creature. Tapping it opens the web map at the point and then
		/// hides the bar.
		/// </summary>
		public void setPokePositionBar(string latitude, string longitude, string label, string pokemonName)
		{
			latitude = latitude.Replace(",", ".");
			longitude = longitude.Replace(",", ".");
			var noMapsTextView = FindViewById<TextView>(Resource.Id.noMaps);
			noMapsTextView.Text = string.Format(GetString(Resource.String.PokemonLocalTrackingMessage), pokemonName);
			noMapsTextView.Click += (object sender, EventArgs e) => {
				var uri = Android.Net.Uri.Parse("https://www.google.com/maps?q=" + latitude + "," + longitude + "(" + label + ")");
				var intent = new Intent(Intent.ActionView, uri);
				this.StartActivity(intent);
				noMapsTextView.Text = "";
				noMapsTextView.Click += (object sender2, EventArgs e2) => { }; //Does nothing, so it's considered dead
				noMapsTextView.Visibility = ViewStates.Gone;
			};
			noMapsTextView.Visibility = ViewStates.Visible;
		}

        private void goToDonateUrl()
        {
            var uri = Android.Net.Uri.Parse("http://links.example/donate");
            var intent = new Intent(Intent.ActionView, uri);
            this.StartActivity(intent);
        }

        /// <summary>
        /// Reads both distances back from storage, not from the slider, so the text shows what was
        /// saved.
        /// </summary>
        private void setDistanceToNotifyOnText()
        {
            string notifyOnTextFormat = GetString(Resource.String.NotifyOnTextFormat);
            var text = string.Format(notifyOnTextFormat, Utils.getMinDistanceToNotifyOn(), Utils.getMaxDistanceToNotifyOn());
            var distanceToNotifyOnTextView = FindViewById<TextView>(Resource.Id.distanceToNotifyOnText);
            distanceToNotifyOnTextView.Text = text;
        }
    }
}

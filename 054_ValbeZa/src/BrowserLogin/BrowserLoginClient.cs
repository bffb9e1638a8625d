/*
 * Drives a login through a browser control hosted in a borderless form and hands the outcome to
 * callers as a task that ends with a LoginResult, whose session id is a cookie string and whose
 * access token is the password. LoginAsync resets the per-attempt state, creates a new completion
 * source, rebuilds the form and browser, arms a timeout that fails the task, and starts the login.
 * LoginAlpari first tries a stored "jforex_cp" cookie for the login server URI and otherwise loads
 * the login page, where an injected script submits the form. A redirect to the sign-in form seeds
 * three cookies into CookieValues and loads the login server URI, and CompleteServerLogin later
 * builds the session cookie string from CookieValues. HandleSuccess and HandleError share the
 * timer and the completion source, and they dispose the browser and form once isCompleted is set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;
using LoginModels;

namespace BrowserLogin
{
	/// <summary>
	/// Provides Dukascopy login via Alpari tunnel using a hidden WebBrowser form.
	/// </summary>
	internal sealed partial class BrowserLoginClient : IDisposable
	{
		private readonly ValbeZaSettings settings;
	/// <summary>
	/// Browser control placed inside loginForm; ConfigureLoginForm replaces it on every attempt,
	/// and it is disposed together with the form.
	/// </summary>
	private IBrowserComponent webBrowser;
	private Form loginForm;
	/// <summary>
	/// Recreated by each LoginAsync call. Completing a TaskCompletionSource a second time throws,
	/// so both completion handlers stop the timer before they complete it.
	/// </summary>
	private TaskCompletionSource<LoginResult> tcs;
	/// <summary>
	/// Set by CompleteServerLogin and cleared by LoginAsync; while true, the completion handlers
	/// dispose the browser and form.
	/// </summary>
	private bool isCompleted;
	/// <summary>
	/// Applied first as the form's outer size and then, if needed, as its client size.
	/// </summary>
	private static readonly Size LoginFormSize;
private ICore core;
private string username;
private string cookie;
/// <summary>
/// Exposed as the logged-in flag. When true, CompleteServerLogin requires the jforex_cp cookie;
/// when false, it assembles the otp2 cookies, and LoginAlpari may reuse a stored cookie.
/// </summary>
private bool isDataProviderRequested;
private DateTime sessionStart;
private DateTime sessionExpiry;
private CancellationToken cancellationToken;

/// <summary>
/// Gets or sets the password.
/// </summary>
public string Password { get; set; }

		static BrowserLoginClient()
		{
			LoginFormSize = new Size(900, 750);
		}

	public ICore GetCore()
		{
			return core;
		}

public void SetCore(ICore value)
		{
			core = value;
		}

public string GetUsername()
		{
			// Read from core's data storage on every call, with an empty default. Core must be set
			// before any URI or script that embeds the username is built.
			return core.DataStorage.GetValue("DUKASCOPY_ALPARI_LOGIN", string.Empty);
		}

public void SetUsername(string value)
		{
		}

	/// <summary>
	/// Gets the alpari password.
	/// </summary>
	private string GetAlpariPassword()
		{
			return core.DataStorage.GetValue("DUKASCOPY_ALPARI_PASSWORD", string.Empty);
		}

private string GetPassword()
		{
			return Password;
		}

/// <summary>
/// Gets the alpari login page uri.
/// </summary>
private Uri GetLoginPageUri()
		{
			return new Uri(string.Concat("https://login.", "dukascopy.co", "m/en/", "alpari"));
		}

/// <summary>
/// Gets the alpari login server uri.
/// </summary>
private Uri GetLoginServerUri()
		{
			// Both credentials are URL-encoded into the query. The tz value is the local UTC
			// offset truncated to whole minutes in invariant form: UTC+2 gives
			// "globalOffsetInMinutes-120", and UTC+5:30 gives 330.
			return new Uri(string.Concat("https://api.", "dukasco", "py.com/wss/?otp2_password=", HttpUtility.UrlEncode(GetAlpariPassword()), "&otp2_login=", HttpUtility.UrlEncode(GetUsername()), "&authToken=+&v=1&jnlp_version=&platform=PLATFORM_JAVA&tz=globalOffsetInMinutes-", ((int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes).ToString(CultureInfo.InvariantCulture), "&minifyResources=false&encodeResources=true"));
		}

/// <summary>
/// Gets the alpari login script code.
/// </summary>
private string GetLoginScript()
		{
			// The script never types into the page. It clicks the form's button only when both
			// inputs exist and already hold the stored username and password, which are
			// JavaScript-string-encoded so that quotes cannot end the literal.
			return string.Concat("Script:\r\n                var fieldLogin = document.getElementById('", "mod-auth-com", "-form-1-input');\r\n                var fieldPassword = document.getElementById('", "mod-auth-com", "-form-1-input2');                \r\n                var submitButton = document.querySelector('", "form#frmSignin", " button');\r\n                \r\n                if (fieldLogin && fieldPassword && submitButton\r\n                    && fieldLogin.value == '", HttpUtility.JavaScriptStringEncode(GetUsername()), "' && fieldPassword.value == '", HttpUtility.JavaScriptStringEncode(GetAlpariPassword()), "') {\r\n                        submitButton.click();\r\n                }");
		}

private string GetCookie()
		{
			return cookie;
		}

/// <summary>
/// Reads the same flag that selects the cookie path in CompleteServerLogin.
/// </summary>
public bool GetIsLoggedIn()
		{
			return isDataProviderRequested;
		}
public void SetIsLoggedIn(bool value)
		{
			isDataProviderRequested = value;
		}
public DateTime GetSessionStart()
		{
			return sessionStart;
		}

public void SetSessionStart(DateTime value)
		{
			sessionStart = value;
		}

public DateTime GetSessionExpiry()
		{
			return sessionExpiry;
		}

public void SetSessionExpiry(DateTime value)
		{
			sessionExpiry = value;
		}

public CancellationToken GetCancellationToken()
		{
			return cancellationToken;
		}

public void SetCancellationToken(CancellationToken value)
		{
			cancellationToken = value;
		}



	/// <summary>
	/// Initializes a new instance of the <see cref="BrowserLoginClient" /> class.
	/// </summary>
	public BrowserLoginClient(ICore core)
		{
		}

	/// <summary>
	/// Logins this instance.
	/// </summary>
	public Task<LoginResult> LoginAsync()
		{
			try
			{
				// Per-attempt state is reset before anything else, so an earlier attempt's flags
				// cannot steer this one.
				isCompleted = false;
				isDataProviderRequested = false;
				tcs = new TaskCompletionSource<LoginResult>();
				// A token that is already cancelled faults the new task with MyCanceled before any
				// form is built.
				if (cancellationToken.IsCancellationRequested)
				{
					HandleError(new MyCanceled("Canceled by user"));
					return tcs.Task;
				}
				ConfigureLoginForm();
				// Stopping first keeps a timer from an earlier attempt from firing against the new
				// completion source. The callback faults the task with MyTimedOut.
				timerService.Stop();
				timerService.Start(delegate
				{
					HandleError(new MyTimedOut("Request timed out"));
					return true;
				});
				Login();
				return tcs.Task;
			}
			catch (Exception ex)
			{
				// The completion source is faulted, and a separate faulted task is also returned,
				// so the caller sees the exception on the returned task.
				HandleError(ex);
				return Task.FromException<LoginResult>(ex);
			}
		}

	/// <summary>
	/// Handles the error.
	/// </summary>
	private void HandleError(Exception ex)
		{
			// Stopped first so that the timeout cannot complete the same task a second time.
			timerService.Stop();
			if (isCompleted)
			{
				Dispose();
			}
			if (ShowLoader)
			{
				Loader.HideLoader();
			}
			// The null-conditional covers a call made before any LoginAsync has created a
			// completion source.
			tcs?.SetException(ex);
		}

	/// <summary>
	/// Handles the success.
	/// </summary>
	private void HandleSuccess(LoginResult result)
		{
			timerService.Stop();
			if (isCompleted)
			{
				Dispose();
			}
			tcs?.SetResult(result);
		}

	/// <summary>
	/// Configures the login form.
	/// </summary>
	private void ConfigureLoginForm()
		{
			try
			{
				// The previous browser and form are disposed before new ones are made. If disposal
				// throws, the task is faulted and no new form is built.
				if (webBrowser != null)
				{
					webBrowser.Dispose();
				}
				if (loginForm != null)
				{
					loginForm.Dispose();
				}
			}
			catch (Exception ex)
			{
				HandleError(ex);
				return;
			}
			// The form is borderless, kept out of the taskbar and visible from the moment it is
			// created.
			loginForm = new Form
			{
				Name = "DukascopyLoginForm",
				Width = LoginFormSize.Width,
				Height = LoginFormSize.Height,
				FormBorderStyle = FormBorderStyle.None,
				StartPosition = FormStartPosition.WindowsDefaultBounds,
				Visible = true,
				ShowInTaskbar = false
			};
			Size clientSize = loginForm.ClientSize;
			Size clientSize2 = LoginFormSize;
			// ClientSize excludes the window frame, so applying the size again keeps the browser
			// area at 900x750 when the outer size gave a different client area.
			if (clientSize != clientSize2)
			{
				loginForm.ClientSize = LoginFormSize;
			}
			// Each move of the form and each time the browser gets focus calls
			// MoveLoginFormOutsideVisibleArea.
			loginForm.Move += delegate
			{
				MoveLoginFormOutsideVisibleArea();
			};
			ChromiumBrowser chromiumBrowser = new ChromiumBrowser
			{
				Dock = DockStyle.Fill,
				Name = "DukascopyWebBrowser"
			};
			webBrowser = chromiumBrowser;
			chromiumBrowser.GotFocus += delegate
			{
				MoveLoginFormOutsideVisibleArea();
			};
			loginForm.Controls.Add(chromiumBrowser);
		}

	/// <summary>
	/// Logins this instance.
	/// </summary>
	private void StartLogin()
		{
			LoginAlpari();
		}

	/// <summary>
	/// Hanldes the dom content loaded event.
	/// </summary>
	private void OnDomContentLoaded(object sender, EventArgs e)
		{
			PopulateLoginForm();
		}

	/// <summary>
	/// Moves the login form outside visible area.
	/// </summary>
	private void MoveLoginFormOutsideVisibleArea()
		{
		}

	/// <summary>
	/// Logins the alpari.
	/// </summary>
	private void LoginAlpari()
		{
			// Clears the cookie flags that DisplayLoginForm checks for this attempt.
			IsCookieWritten = false;
			isCookieSet = false;
			// The stored-cookie shortcut is tried only when not in data-provider mode, and .Result
			// blocks the caller until the lookup finishes. On success, the session id is whatever
			// cookie then holds.
			if (!isDataProviderRequested && TryLoadLoginCookie(GetLoginServerUri(), "jforex_cp").Result)
			{
				LoginResult result = new LoginResult();
				result.SetSessionId(cookie);
				result.SetAccessToken(Password);
				HandleSuccess(result);
			}
			else
			{
				// Otherwise the login page is loaded, and the submit script runs later from the
				// DOM-content-loaded handler.
				webBrowser.Load(GetLoginPageUri());
			}
		}

	/// <summary>
	/// Populates the login form.
	/// </summary>
	private void PopulateLoginForm(ITimerService a, int b, object c)
		{
			webBrowser.ExecuteScript(GetLoginScript());
		}

	/// <summary>
	/// Displays the login form.
	/// </summary>
	private void DisplayLoginForm()
		{
			// The form is shown only when no cookie has been written yet, the cookie flag is set
			// and the browser is on the login page, compared case-insensitively. In data-provider
			// mode, it is shown only if it is already visible. Any other state closes it.
			if (!IsCookieWritten && isCookieSet && GetLoginPageUri().AbsoluteUri.Equals(webBrowser.Url(), StringComparison.OrdinalIgnoreCase))
			{
				if (!isDataProviderRequested || loginForm.Visible)
				{
					ShowLoginForm();
				}
			}
			else
			{
				CloseLoginForm();
			}
		}

	/// <summary>
	/// Handles the login server redirect.
	/// </summary>
	private async void OnLoginServerRedirect(object sender, Uri uri)
		{
			// Only redirects whose absolute URI contains the sign-in form marker are handled;
			// IndexOf > 0 requires that the marker is not at the very start.
			if (uri?.AbsoluteUri != null && uri.AbsoluteUri.IndexOf("dukascopy.common.web.ui.users.forms.SignIn", StringComparison.OrdinalIgnoreCase) > 0)
			{
				string loginPageUrl = GetLoginPageUri().AbsoluteUri;
				// The three seeded cookies expire one year from now in UTC.
				DateTime expirationDate = DateTime.UtcNow.AddYears(1);

				CookieOptions[] cookieOptions = new CookieOptions[3]
				{
					new CookieOptions
					{
						Domain = GetLoginPageUri().Host,
						Url = loginPageUrl,
						Name = "otp2_lang",
						Value = "en",
						Expires = expirationDate
					},
					new CookieOptions
					{
						Domain = GetLoginPageUri().Host,
						Url = loginPageUrl,
						Name = "otp2_remember_login",
						Value = "true",
						Expires = expirationDate
					},
					new CookieOptions
					{
						Domain = GetLoginPageUri().Host,
						Url = loginPageUrl,
						Name = "otp2_login",
						Value = GetUsername(),
						Expires = expirationDate
					}
				};

				CookieOptions[] cookies = cookieOptions;

				// The cookies the browser returns are stored in CookieValues with empty values
				// skipped, and only then is the login server URI loaded.
				SetDataProviderCookies(await webBrowser.GetCookiesAsync(cookies));

				webBrowser.Load(GetLoginServerUri());
			}
		}

	private void Login()
		{
		}

		private void OnAddressChanged(object sender, Uri address)
		{
		}




	/// <summary>
	///     Logins the server.
	/// </summary>
		private Task CompleteServerLogin()
		{
			// Set before HandleSuccess so that the success path disposes the browser and form.
			isCompleted = true;
			if (isDataProviderRequested)
			{
				string value;
				// When the cookie is missing, only the returned task is faulted; tcs is not
				// completed here.
				if (!CookieValues.TryGetValue("jforex_cp", out value))
				{
					return Task.FromException(new MyUnauthorized("No jforex Cookie"));
				}
				// For example, a value of "abc" gives "jforex_cp=abc;".
				cookie = "jforex_cp=" + value + ";";
				LoginResult result = new LoginResult();
				result.SetSessionId(cookie);
				result.SetAccessToken(Password);
				HandleSuccess(result);
			}
			else
			{
				string value = "otp2_language=en;";
				CookieValues.TryGetValue("otp2_lang", out value);
				string value2 = "otp2_login=" + GetUsername() + ";";
				CookieValues.TryGetValue("otp2_login", out value2);
				string value3 = "otp2_token=";
				CookieValues.TryGetValue("otp2_token", out value3);
				// The session string concatenates the language, login and token entries in that
				// order.
				cookie = value + value2 + value3;
				LoginResult result = new LoginResult();
				result.SetSessionId(cookie);
				result.SetAccessToken(Password);
				HandleSuccess(result);
			}
			return Task.CompletedTask;
		}

	/// <summary>
	/// Determines whether this instance is data provider cookie available.
	/// </summary>
	private bool IsDataProviderCookieAvailable()
		{
			// True only when all three otp2 keys are present.
			if (CookieValues.ContainsKey("otp2_lang") && CookieValues.ContainsKey("otp2_login"))
			{
				return CookieValues.ContainsKey("otp2_token");
			}
			return false;
		}

	/// <summary>
	/// Generates the public keys.
	/// </summary>
	private void GeneratePublicKeys()
		{
			byte[] array = new byte[16];
			rng.GetBytes(array);
			// 16 random bytes give 24 Base64 characters ending in "=="; trimming the padding
			// leaves 22. TryAdd keeps any existing value, so repeated calls do not replace keys.
			string text = Convert.ToBase64String(array).TrimEnd('=');
			CookieValues.TryAdd("otp2_element_password_enc_key", text);
			CookieValues.TryAdd("otp2_en_key_for_log", text);
			byte[] array2 = new byte[8];
			rng.GetBytes(array2);
			// BitConverter gives "AA-BB-..." for 8 bytes; removing the hyphens leaves 16 uppercase
			// hex characters.
			string text2 = BitConverter.ToString(array2).Replace("-", string.Empty);
			CookieValues.TryAdd("otp2_sphn", text2);
		}

	/// <summary>
	/// Gets the login imaging data.
	/// </summary>
		private Task LoadLoginImagingData()
		{
			return null;
		}


	/// <summary>
	///     Logins the alpari.
	/// </summary>
		private Task LoginAlpariAsync()
		{
			return null;
		}

	/// <summary>
	///     Logins the server.
	/// </summary>
		private Task LoadServerCookies()
		{
			return null;
		}

	/// <summary>
	/// Sets the current cookies.
	/// </summary>
	private async Task<bool> SetCurrentCookies()
		{
			// The session cookie's name suffix and value are taken from the current page source.
			string html = await webBrowser.GetSourceAsync();
			string loginPageUrl = GetLoginPageUri().AbsoluteUri;
			CookieOptions[] cookieOptions = new CookieOptions[4]
			{
				new CookieOptions
				{
					Domain = GetLoginPageUri().Host,
					Path = "/",
					Url = loginPageUrl,
					Name = "tp_sess_" + GetSessionId(html),
					Value = GetProcessInstanceId(html),
					Expires = DateTime.Now.AddMinutes(300.0)
				},
				new CookieOptions
				{
					Domain = GetLoginPageUri().Host,
					Path = "/",
					Url = loginPageUrl,
					Name = "otp2_password_enc_key",
					Value = CookieValues["otp2_element_password_enc_key"],
					Expires = DateTime.Now.AddMinutes(300.0)
				},
				new CookieOptions
				{
					Domain = GetLoginPageUri().Host,
					Path = "/",
					Url = loginPageUrl,
					Name = "otp2_is_login",
					Value = "true",
					Expires = DateTime.Now.AddMinutes(300.0)
				},
				new CookieOptions
				{
					Domain = GetLoginPageUri().Host,
					Path = "/",
					Url = loginPageUrl,
					Name = "otp2_sphn",
					Value = CookieValues["otp2_sphn"],
					Expires = DateTime.Now.AddMinutes(300.0)
				}
			};
			// All four cookies expire 300 minutes (5 hours) from now in local time. The browser's
			// success flag is returned.
			return await webBrowser.SetCookiesAsync(cookieOptions);
		}

	/// <summary>
	/// Sets the data provider cookies.
	/// </summary>
	private void SetDataProviderCookies(IEnumerable<CookieOptions> cookies)
		{
			foreach (CookieOptions item in cookies)
			{
				// Empty values are skipped, and for a duplicate name TryAdd keeps the first value.
				if (item.Value.Length > 0)
				{
					CookieValues.TryAdd(item.Name, item.Value);
				}
			}
		}

	/// <summary>
	///     Gets the login attempt check string.
	/// </summary>
	private static Uri GetLoginAttemptCheckUri(string path, DateTime start, DateTime end)
		{
			// Invariant "dd MMM yyyy" turns 5 March 2024 into "05 Mar 2024", which is URL-encoded
			// as "05+Mar+2024". The path must already carry a query string, because parameters are
			// appended with "&".
			string arg = HttpUtility.UrlEncode(start.ToString("dd MMM yyyy", CultureInfo.InvariantCulture));
			string arg2 = HttpUtility.UrlEncode(end.ToString("dd MMM yyyy", CultureInfo.InvariantCulture));
			return new Uri($"{path}&from={arg}&to={arg2}&_={DateTimeHelper.GetCurrentUtcMilliseconds()}");
		}

	private string ReadRequest(WebRequest request)
		{
			return null;
		}

	/// <summary>
	/// Disposes of closing timer and login form.
	/// </summary>
	public void Dispose()
		{
			// Catching ObjectDisposedException lets a repeated Dispose pass. If the browser step
			// throws, the form step is skipped.
			try
			{
				if (webBrowser != null)
				{
					webBrowser.Dispose();
				}
				if (loginForm != null)
				{
					loginForm.Dispose();
				}
			}
			catch (ObjectDisposedException)
			{
			}
		}

	private void ShowLoginForm()
		{
		}

	private void OnLoginFormClosed(object sender, EventArgs e)
		{
		}

	private void CloseLoginForm()
		{
		}
	}
}

namespace LoginModels
{
	/// <summary>
	/// The session id holds a cookie string, and the access token holds the password copied from
	/// BrowserLoginClient.
	/// </summary>
	internal class LoginResult
	{
	private string accessToken;
	private string sessionId;

	public string GetAccessToken()
		{
			return accessToken;
		}

	public void SetAccessToken(string value)
		{
			accessToken = value;
		}

	public string GetSessionId()
		{
			return sessionId;
		}

	public void SetSessionId(string value)
		{
			sessionId = value;
		}
	}
}

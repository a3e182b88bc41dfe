/*
 * Wraps the Soomla Profile Twitter provider and turns its Twitter-only callbacks into its own
 * static events for init, sign-in result, post result and profile picture. signIn and signOut call
 * Soomla, and the outcome returns later through OnAuth or OnAuthFailed, which update signedIn and
 * isInitializing. A started Twitter login sets isInitializing, and finish, failure or cancel
 * clears it, so signIn won't start a second login meanwhile.
 */
using UnityEngine;
using SmartLocalization;
using Soomla.Profile;

public class TwitterManager : MonoBehaviour
{
    public static TwitterManager instance;
    public Sprite profileSprite;
    public bool signedIn;

    public bool isInited = false;
    private bool isInitializing = false;

    public delegate void InitEvent();
    public static event InitEvent OnInitialized;

    public delegate void SignEvent(bool failure);
    public static event SignEvent OnSignInTried;

    public delegate void PostEvent(bool success);
    public static event PostEvent OnPostTried;

    public delegate void ProfilePicLoadEvent();
    public static event ProfilePicLoadEvent OnProfilePicLoaded;

    void Awake()
    {
        // Later instances neither replace the shared instance nor subscribe, so each Soomla event
        // reaches only the first one.
        if (instance == null)
        {
            instance = this;
            initializeListeners();
        }
    }

    private void initializeListeners()
    {
        ProfileEvents.OnSoomlaProfileInitialized += OnInit;
        ProfileEvents.OnLoginFinished += OnAuth;
        ProfileEvents.OnLoginFailed += OnAuthFailed;
        ProfileEvents.OnSocialActionFinished += OnTweetSucceeded; 
        ProfileEvents.OnSocialActionFailed += OnTweetFailed;
        ProfileEvents.OnSocialActionCancelled += OnTweetCancelled;
        ProfileEvents.OnLoginStarted += OnLoginStarted; 
        ProfileEvents.OnLoginCancelled += OnLoginCancelled;
        
    }

    void OnLoginStarted(Provider provider, bool autoLogin, string payload) 
    {
        if (provider == Provider.TWITTER) 
        {
            isInitializing = true;
        }
    }

    void OnLoginCancelled(Provider provider, bool autologin, string payload) 
    {
        if (provider == Provider.TWITTER) 
        {
            isInitializing = false;
        }
    }

    /// <summary>
    /// Once Soomla is ready, records whether Twitter is already logged in and reports it to
    /// OnSignInTried as a failure flag, which is true when not logged in.
    /// </summary>
    void OnInit()
    {
        isInited = true;
        signedIn = SoomlaProfile.IsLoggedIn(Provider.TWITTER);
        if (OnInitialized != null)
        {
            OnInitialized();              
        }

        if(OnSignInTried != null)
        {
            OnSignInTried(!signedIn);
        }
    }

    public void signIn()
    {
        if (!SoomlaProfile.IsLoggedIn(Provider.TWITTER) && !isInitializing) 
        {           
            SoomlaProfile.Login(Provider.TWITTER, string.Empty, null);
        }
    }

    public void signOut()
    {
        if (SoomlaProfile.IsLoggedIn(Provider.TWITTER)) 
        {
            SoomlaProfile.Logout(Provider.TWITTER);
            // signedIn is cleared and listeners are told of failure right away, without waiting
            // for any logout event.
            signedIn = false;
            if(OnSignInTried != null)
            {
                OnSignInTried(true);
            }
        }
    }

    void OnAuth(UserProfile userProfileJson, bool autoLogin, string payload)
    {
        if (userProfileJson.Provider == Provider.TWITTER)
        {
            isInitializing = false;
            // Listeners run before signedIn becomes true, so inside them signedIn still holds its
            // earlier value; OnAuthFailed keeps the same order.
            if (OnSignInTried != null)
            {
                OnSignInTried(false);
            }
            signedIn = true;
            OnProfilePictureLoaded();
        }
    }

    void OnAuthFailed(Provider provider, string message, bool autoLogin, string payload) 
    {
        if (provider == Provider.TWITTER) 
        {
            isInitializing = false;
            Debug.LogError("Twitter: Log in failed!"); 
            if (OnSignInTried != null) 
            {
                OnSignInTried(true);
            }
            signedIn = false;
        }
    }

    void OnUserDataLoadFailed()
    {
        Debug.LogError("Twitter: User data loading failed"); 
    }

    void OnProfilePictureLoaded()
    {
        Texture2D userimage = new Texture2D(200, 200);

        if (userimage == null)
        {
            Debug.LogError("Twitter: Error loading profile image");
            return;
        }

        // Half the height, 100, is passed as both radius and centre, so a disc of radius 100
        // around (100,100) is kept and the corners are cleared.
        Texture2D userImageData = CalculateTexture(userimage.height / 2, userimage.height / 2, userimage.height / 2, userimage);        
        
        Rect rec = new Rect(0, 0, userImageData.width, userImageData.height);
        Vector2 pivot = new Vector2(0.5f, 0.5f);
        
        profileSprite = Sprite.Create(userImageData, rec, pivot);

        if (profileSprite == null)
        {
            Debug.LogError("Twitter: Error loading profile image");
            return;
        }

        if (OnProfilePicLoaded != null)
        {
            OnProfilePicLoaded();              
        }
    }

    /// <summary>
    /// Reads a height-by-height square from the bottom-left as a flat row-major array and makes
    /// transparent every pixel farther than radius from the centre. Index i maps to x = i mod width
    /// and y = i div width; with width 200, i 401 is x 1, y 2. Pixel (0,0) against centre (100,100)
    /// has squared distance 20000, which exceeds 10000, so it is cleared; a pixel exactly on the
    /// circle stays.
    /// </summary>
    Texture2D CalculateTexture(float radius,float centerX,float centerY,Texture2D sourceTex)
    {
        Color[] fromColorArr = sourceTex.GetPixels(0, 0, sourceTex.height, sourceTex.height);
        Texture2D pixelData = new Texture2D(sourceTex.height, sourceTex.height);
        for (int i = 0; i < pixelData.height * pixelData.width; i++)
        {
            int y = Mathf.FloorToInt(i / pixelData.width);
            int x = Mathf.FloorToInt(i - y * pixelData.width);
            float dx = x - centerX;
            float dy = y - centerY;
            float disidence = (radius * radius - (dx * dx + dy * dy));
            if (disidence < 0)
                fromColorArr[i] = Color.clear;
        }
        pixelData.SetPixels(fromColorArr);
        pixelData.Apply();
        return pixelData;
    }

    public void tweet(UIConstant tweetMessage)
    {
        // Looks up the localized text for the message key, appends hashtags, then replaces the
        // {site} placeholder with the store link constant.
        string msg = LanguageManager.Instance.GetTextValue(Helpers.formatKey(tweetMessage.GetStringValue().ToLower()));
        msg += " #numbertarget #zaltaria";
        msg = msg.Replace("{site}", Constants.googlePlayLink);

        // Only the message text is sent; the other story fields are empty, and the outcome returns
        // through the social action events.
        SoomlaProfile.UpdateStory(Provider.TWITTER, msg, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, null);
    }

    /// <summary>
    /// Any finished Twitter social action, whatever its type, is reported as a successful post.
    /// </summary>
    void OnTweetSucceeded(Provider provider, SocialActionType action, string payload)
    {
        if (provider == Provider.TWITTER)
        {
            if (OnPostTried != null)
            {
                OnPostTried(true);
            }
        }
    }

    void OnTweetFailed(Provider provider, SocialActionType action, string message, string payload)
    {
        if (provider == Provider.TWITTER)
        {
            Debug.LogError("Twitter: Post failed, message:" + message);
            if (OnPostTried != null)
            {
                OnPostTried(false);
            }
        }
    }

    void OnTweetCancelled(Provider provider, SocialActionType action, string payload)
    {
        if (provider == Provider.TWITTER)
        {
            // A cancelled post is reported to listeners the same way as a failure.
            Debug.LogError("Twitter: Post cancelled");
            if (OnPostTried != null)
            {
                OnPostTried(false);
            }
        }
    }
}

/*
 * Runs the first-install welcome popup. The constructor reads a stored cohort from install.txt;
 * below 100, it draws a new cohort, saves it and flags a new install, and Analytics always gets
 * the integer part. verifyNewUser asks the server's verify.php about this device, and process
 * polls the reply. A reply starting with 1 shows the welcome, grants 15000 credits through the
 * keno logic and starts the coins built in createView.
 */
using System.Runtime.Serialization.Formatters.Binary;

public class InstallScreen : MessagePopup {

    SimpleFile m_file;
    bool m_isNewInstall;

    WebRequest m_installTestWebRequest = null;

    System.Collections.Generic.List<CoinAnimation> m_coins = new System.Collections.Generic.List<CoinAnimation>();

	public InstallScreen(GlobalVariables globalVar): base(globalVar) {
        m_file = new SimpleFile();
        // Setting 0 before init means that, unless init loads a stored value, the check below sees
        // 0 and treats the run as a new install.
        m_file.setDouble("COHORT", 0d);
        m_file.init("FIRST_INSTALL", "install.txt", null);
        double cohort = m_file.getDouble("COHORT");

        // Any stored value under 100, including the default 0, counts as no cohort yet.
        if (cohort < 100d) {
            cohort = Utils.getRandomCohort();
            m_file.setDouble("COHORT", cohort);
            m_file.write();
            m_isNewInstall = true;
        }

        Analytics.Cohort = getIntCohort().ToString();
	}

    public long getIntCohort() {
        double cohortD = m_file.getDouble("COHORT");
        // The cast truncates toward zero, so a stored 4217.8 becomes 4217.
        long cohort = (long)cohortD;
        return cohort;
    }

    override public void createView(float width, float height) {
        viewAddCoins(width, height);
        viewAddWelcome(width, height);

        return;
    }

    /// <summary>
    /// Coins scattered over the welcome popup, hidden until it shows.
    /// </summary>
    public void viewAddCoins(float width, float height) {
        for (int coinLoop = 0; coinLoop < 12; ++coinLoop) {
            CoinAnimation coin = new CoinAnimation();
            coin.m_coin = new FSprite("coin");
            // Scales each coin to one twelfth of the popup height: height 600 and a 100-pixel
            // sprite give scale 0.5, a 50-pixel coin.
            coin.m_localScale = height / 12.0f / coin.m_coin.height;
            float coinX = (float)(Utils.RandomPercent() - 0.5) * width * 0.6f;
            float coinY = (float)(Utils.RandomPercent() - 0.5) * height * 0.4f;
            coin.m_location = new UnityEngine.Vector2(coinX, coinY);
            coin.m_maxHeight = height / 10.0f;
            coin.stopCoin();
            AddChild(coin.m_coin);
            m_coins.Add(coin);
        }
    }

    public void viewAddWelcome(float width, float height) {
        CreateBackgroundView(width, height);
        CreateCloseButton(width, height);
    }

    public void startCoins() {
        foreach (CoinAnimation coin in m_coins) {
            // Brought in front of the background, which was built after the coins.
            coin.m_coin.MoveToFront();
            coin.startCoin();
        }
    }

    public void testSubmit() {

    }

    public void verifiedNewUser() {
        // Provide a bonus:
        Analytics.Send("FIRST_INSTALL");
        Show("WELCOME", "Here are some FREE Chips!\nGet More FREE chips\nEvery FOUR hours!");
        m_globalVar.m_kenoLogic.processNewCount(15000);
        startCoins();
    }

    public void verifyNewUser() {
        m_installTestWebRequest = new WebRequest();
        string url = DebugRunner.serverUrl;
        string uuid = DeviceId.getUuid();
        string fullUrl = url + "/verify.php?cid=" + uuid + "&appname=" + DebugRunner.m_appName;
        m_installTestWebRequest.start(fullUrl);
    }

    override public void process() {
        base.process();
        // Polled every frame. The request is dropped once done, whether it failed, came back empty
        // or did not start with 1, so one verifyNewUser call grants the bonus at most once.
        if(m_installTestWebRequest != null) {
            if (m_installTestWebRequest.isDone()) {
                if (!m_installTestWebRequest.isError()) {
                    string s = m_installTestWebRequest.getString();
                    if (!string.IsNullOrEmpty(s)) {
                        string s1 = s.Substring(0, 1);
                        if(s1 == "1") {
                            verifiedNewUser();
                        }
                    }
                }
                m_installTestWebRequest = null;
            }
        }
    }
}

using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// First-run screen: assigns a persistent analytics cohort and, once the server confirms the device
/// is new, grants starting chips.
/// </summary>
public class InstallScreen : SYBEDORGameObject {

    SimpleFile m_file;
    bool m_isNewInstall;

    WebRequest m_installTestWebRequest = null;

	public InstallScreen(GlobalVariables globalVar): base(globalVar) {
        m_file = new SimpleFile();
        // The default is set before init so a missing or unreadable file reads back as 0, which
        // falls below the 100 threshold and marks a new install.
        m_file.setDouble("COHORT", 0d);
        m_file.init("FIRST_INSTALL", "install.txt", null);
        double cohort = m_file.getDouble("COHORT");

        // Any stored cohort under 100 counts as unassigned, so a fresh cohort is drawn and written
        // back at once.
        if (cohort < 100d) {
            cohort = CUtils.getRandomCohort();
            m_file.setDouble("COHORT", cohort);
            m_file.write();
            m_isNewInstall = true;
        }

        // The analytics cohort is the whole-number part of the stored value, so it is set on every
        // launch, not only on first install.
        GAConst.cohort = getIntCohort().ToString();
	}

    public long getIntCohort() {
        double cohortD = m_file.getDouble("COHORT");
        // The cast truncates toward zero, e.g. 123.9 becomes 123.
        long cohort = (long)cohortD;
        return cohort;
    }

    override public void createView(float width, float height) {
        viewAddCoins(width, height);
        viewAddWelcome(width, height);

        return;
    }

    public void testSubmit() {

    }

    public void verifiedNewUser() {
        // Provide a bonus:
        GAConst.constLogEvent("FIRST_INSTALL");
        showTimedDialog("WELCOME", "Here are some FREE Chips!\nGet More FREE chips\nEvery FOUR hours!");
        m_globalVar.m_kenoLogic.processNewCount(15000);
    }

    /// <summary>
    /// Starts an asynchronous check; process polls the request each frame until it is done.
    /// </summary>
    public void verifyNewUser() {
        m_installTestWebRequest = new WebRequest();
        string url = DebugRunner.getServerUrl();
        string uuid = FutileParams.getUuid();
        string fullUrl = url + "/verify.php?cid=" + uuid + "&appname=" + DebugRunner.m_appName;
        m_installTestWebRequest.start(fullUrl);
    }

    override public void process() {
        base.process();
        if(m_installTestWebRequest != null) {
            if (m_installTestWebRequest.isDone()) {
                if (!m_installTestWebRequest.isError()) {
                    string s = m_installTestWebRequest.getString();
                    if (!string.IsNullOrEmpty(s)) {
                        // Only the first character of the reply decides the result; "1" grants the
                        // bonus and anything else grants nothing.
                        string s1 = s.Substring(0, 1);
                        if(s1 == "1") {
                            verifiedNewUser();
                        }
                    }
                }
                // The request is dropped after one completion, success or error, so the bonus can
                // be granted at most once per verifyNewUser call.
                m_installTestWebRequest = null;
            }
        }
    }
}

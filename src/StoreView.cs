/// <summary>
/// Runs an in-app credit store as a menu of seven purchase buttons. Construction initializes the
/// IAP library with DebugRunner.storeKey and requests product data, and OnProductsReceived collects
/// the products that come back. Show relabels the buttons from those products and opens the menu;
/// with none loaded, it shows a connection message and requests again. A button press sends its
/// stored product ID to IAP.purchaseConsumableProduct, whose callback either awards credits taken
/// from remote configuration or reports the failure. Each step is reported through Analytics.Send,
/// and process reports any new IAP error.
/// </summary>
public class StoreView : ScrollMenu {
    private float nextButtonY;
    private float buttonSpacing;
    private float viewWidth;
    private float viewHeight;
    private string lastReportedError = string.Empty;
    private bool productRequestFailed;
    private System.Collections.Generic.List<FButton> productButtons = new System.Collections.Generic.List<FButton>();
    private System.Collections.Generic.List<IAPProduct> products = new System.Collections.Generic.List<IAPProduct>();
    /// <summary>
    /// Static, so the restore delegate is created once and shared by every StoreView.
    /// </summary>
    private static System.Action<string> restoreCallback;
    public StoreView(GlobalVariables game) : base(game) {
        InitStore();
        RequestProducts();
    }
    public string StripAppName(string title) {
        // Removes trailing whitespace followed by a parenthesized tail at the very end of the
        // title, so "100 Coins (Some App)" becomes "100 Coins". Titles without such a tail come
        // back unchanged.
        System.Text.RegularExpressions.Regex pattern = new System.Text.RegularExpressions.Regex("\\s+\\(.+?\\)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        string stripped = pattern.Replace(title, string.Empty);
        return stripped;
    }
    public void InitStore() {
        string storeKey = DebugRunner.storeKey;
        IAP.init(storeKey);
    }
    public void RequestProducts() {
        // Clears the failure flag and starts a fresh list, so products from an earlier response
        // are dropped and the next response is appended onto an empty list.
        productRequestFailed = false;
        string[] iosProductIds = DebugRunner.iosProductIds;
        string[] androidProductIds = DebugRunner.androidProductIds;
        products = new System.Collections.Generic.List<IAPProduct>();
        System.Action<System.Collections.Generic.List<IAPProduct>> callback = new System.Action<System.Collections.Generic.List<IAPProduct>>(this.OnProductsReceived); 
        Analytics.Send("STORE&step=REQUEST_PRODUCTS");
        // The result arrives later through OnProductsReceived. Until then products stays empty,
        // and Show treats the store as unreachable.
        IAP.requestProductData(iosProductIds, androidProductIds, callback);
    }
    public void AwardPurchase(string productId) {
        // An ID that GetCreditsForProduct does not match yields 0 credits, yet the cycle count is
        // still reset and the award message still shown.
        long credits = GetCreditsForProduct(productId);
        m_globalVar.m_bank.SetTotalCycleCount(0L);
        // Passes the bank's GetPennies() plus the awarded credits to setCurrentCardCount.
        m_globalVar.m_kenoLogic.setCurrentCardCount(m_globalVar.m_bank.GetPennies() + credits);
        Analytics.Send("STORE&step=AWARD&productid=" + productId + "&penny=" + credits);
        // The store menu is popped before the award message is shown.
        Close();
        m_globalVar.m_info.Show("WOOO HOOO!", "WE LOVE YOU\nAWARD " + credits + " CREDITS");
    }
    public void OnPurchaseSucceeded(string productId) {
        this.AwardPurchase(productId);
    }
    public bool MatchesPattern(string pattern, string input) {
        // Case-insensitive; returns true if the pattern matches anywhere in input at least once.
        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        System.Text.RegularExpressions.MatchCollection matches = regex.Matches(input);
        if (matches.Count > 0) {
            return true;
        }
        return false;
    }
    public void OnPurchaseFailed(string productId) {
        // Reports the error to analytics first, then closes the store in every case.
        this.ReportLastError();
        string lastError = IAP.lastError;
        string errorText = lastError;
        Close();
        bool showMessage = true;
        // Errors containing "user canceled" in any letter case close the store silently. Any other
        // error is shown with its raw text.
        if (this.MatchesPattern("user canceled", errorText)) {
            showMessage = false;
        }
        if (showMessage) {
            string message = "PURCHASE FAILED\n" + errorText;
            m_globalVar.m_info.Show("FAILED", message);
        }
    }
    public void PurchaseProduct(string productId) {
        // The completion callback captures and reports this local copy.
        string theProductID = productId;
        Analytics.Send("STORE&step=TRY&item=" + theProductID);
        // The callback receives only success or failure. Success goes to AwardPurchase through
        // OnPurchaseSucceeded, and failure goes to OnPurchaseFailed, each after its own analytics
        // event.
        IAP.purchaseConsumableProduct(theProductID, new System.Action<bool>((bool didSucceed) => {
            if (didSucceed) {
                Analytics.Send("STORE&step=GOOD&item=" + theProductID);
                this.OnPurchaseSucceeded(theProductID);
            } else {
                Analytics.Send("STORE&step=BAD&item=" + theProductID);
                this.OnPurchaseFailed(theProductID);
            }
            return;
        } ));
    }
    public void RestorePurchases() {
        if (restoreCallback == null) {
            // OnRestoreCompleted has an empty body, so restore results are not acted on here.
            restoreCallback = new System.Action<string>(OnRestoreCompleted);
        }
        System.Action<string> callback = restoreCallback;
        IAP.restoreCompletedTransactions(callback);
    }
    public void SlideIn() {
        // Uses the current y as the resting position, so createView must already have set it. The
        // view starts half a screen below the origin and tweens back over 0.4 seconds with BackIn
        // easing.
        float targetY = this.y;
        this.y = -Futile.screen.height / 2f;
        TweenConfig config = new TweenConfig();
        config.floatProp("y", targetY);
        config.setEaseType(EaseType.BackIn);
        Go.to(this, 0.4f, config);
    }
    public long GetCreditsForProduct(string productId) {
        // Compares the ID exactly, case-sensitive, against seven fixed product IDs, each mapped to
        // its own remote configuration getter. Any other ID returns 0.
        long credits = 0L;
        if (productId.Equals("com.aldero.keno20free.chip1")) {
            credits = m_globalVar.m_remoteConfig.getChip1Credits();
        }
        if (productId.Equals("com.aldero.keno20free.chip2")) {
            credits = m_globalVar.m_remoteConfig.getChip2Credits();
        }
        if (productId.Equals("com.aldero.keno20free.chip3")) {
            credits = m_globalVar.m_remoteConfig.getChip3Credits();
        }
        if (productId.Equals("com.aldero.keno20free.chip4")) {
            credits = m_globalVar.m_remoteConfig.getChip4Credits();
        }
        if (productId.Equals("com.aldero.keno20free.chip5")) {
            credits = m_globalVar.m_remoteConfig.getChip5Credits();
        }
        if (productId.Equals("com.aldero.keno20free.chip6")) {
            credits = m_globalVar.m_remoteConfig.getChip6Credits();
        }
        if (productId.Equals("com.aldero.keno20free.chip7")) {
            credits = m_globalVar.m_remoteConfig.getChip7Credits();
        }
        return credits;
    }
    public void UpdateButtonLabels() {
        // Pairs products[i] with productButtons[i] in list order. More than seven products would
        // index past the buttons and throw ArgumentOutOfRangeException. Buttons without a product
        // keep their placeholder text and data.
        int count = this.products.Count;
        for (int i = 0; i < count; i++) {
            IAPProduct product = this.products[i];
            FButton button = this.productButtons[i];
            string title = this.StripAppName(product.title);
            string productId = product.productId;
            long credits = this.GetCreditsForProduct(productId);
            button.label.text = title + "       " + product.price + "\n" + credits + " CREDITS";
            // OnProductButtonPressed later passes this stored ID to PurchaseProduct.
            button.data = string.Empty + product.productId;
        }
    }
    public void Show() {
        int count = this.products.Count;
        // With no products the menu stays closed, and a fresh request runs so that a later Show
        // can succeed.
        if (count == 0) {
            UnityEngine.Debug.Log("NO PRODUCTS ARE AVAILABLE NOW!");
            m_globalVar.m_info.Show("CANT CONNECT TO STORE", "INTERNET DOWN?\nBE SURE INTERNET IS UP\nAND TRY AGAIN IN A FEW MINUTES");
            Analytics.Send("STORE&step=NOLOAD");
            this.RequestProducts();
            return;
        }
        Analytics.Send("STORE&step=ENTER");
        this.UpdateButtonLabels();
        this.SlideIn();
        this.pushMenu();
    }
    public FButton CreateButton(string text, float width, float height) {
        // The name encodes the size, so buttons of equal size share one generated panel texture,
        // built only the first time.
        string elementName = "TheCycleButton" + width + height;
        if (!Futile.atlasManager.HasImage(elementName)) {
            KenoGameTexture textureMaker = new KenoGameTexture();
            UnityEngine.Texture2D texture = textureMaker.createPanel((int)(width * Futile.resourceScale), (int)(height * Futile.resourceScale));
            Futile.atlasManager.LoadAtlasFromTexture(elementName, texture);
        }
        FButton button = new FButton(elementName);
        button.AddLabel("HelveticaStroke", text, new UnityEngine.Color(1f, 1f, 1f));
        // The label's height is scaled to 70% of the button's height.
        button.label.scale = height / button.label.textRect.height * 0.7f;
        button.label.SetAnchor(0.5f, 0.55f);
        // Buttons stack downward from nextButtonY, and each call moves it one buttonSpacing lower.
        // Both fields must be set before the first call.
        button.y = this.nextButtonY;
        button.x = 0f;
        this.nextButtonY -= this.buttonSpacing;
        this.AddChild(button);
        return button;
    }
    public override void createView(float width, float height) {
        base.createView(width, height);
        this.viewWidth = width;
        this.viewHeight = height;
        this.nextButtonY = height - 256f;
        // Spacing is an eighth of the height, so a height of 800 gives 100.
        this.buttonSpacing = height / 8f;
        this.nextButtonY = height / 2f;
        this.nextButtonY -= this.buttonSpacing / 2f;
        this.nextButtonY = 0f;
        float buttonCount = 7f;
        float stackHeight = buttonCount * this.buttonSpacing;
        // Starting from 0, the top of the stack becomes 7 * spacing / 2 - spacing / 2 = 3
        // spacings. With spacing 100, the seven buttons land at y 300, 200 and so on down to -300.
        // The stack is centered on the view, which is itself moved to the middle of the area.
        this.nextButtonY = this.nextButtonY + stackHeight / 2f;
        this.nextButtonY -= this.buttonSpacing / 2f;
        // Buttons are 5 spacings wide and 0.8 spacing tall: 500 by 80 for height 800.
        float buttonWidth = this.buttonSpacing * 5f;
        float buttonHeight = this.buttonSpacing * 0.8f;
        float panelWidth = width / 2f;
        float panelHeight = height / 1f;
        this.x = width / 2f;
        this.y = height / 2f;
        FSliceSprite background = this.createBackground(panelWidth, panelHeight);
        background.color = new UnityEngine.Color(0f, 0.6f, 0f);
        // The label and data 0 are placeholders; UpdateButtonLabels replaces both from the
        // received products when Show runs.
        FButton vialButton = this.CreateButton("VIAL OF CREDITS     $0.99\n100 CREDITS", buttonWidth, buttonHeight);
        vialButton.SetColors(new UnityEngine.Color(0f, 0.5f, 1f), new UnityEngine.Color(1f, 1f, 1f));
        vialButton.data = 0;
        vialButton.SignalPress += new FButton.ButtonSignalDelegate(this.OnProductButtonPressed);
        this.productButtons.Add(vialButton);
        FButton pouchButton = this.CreateButton("POUCH OF CREDITS     $1.99\n1000 CREDITS", buttonWidth, buttonHeight);
        pouchButton.SetColors(new UnityEngine.Color(0f, 0.5f, 1f), new UnityEngine.Color(1f, 1f, 1f));
        pouchButton.data = 0;
        pouchButton.SignalPress += new FButton.ButtonSignalDelegate(this.OnProductButtonPressed);
        this.productButtons.Add(pouchButton);
        FButton canButton = this.CreateButton("CAN OF CREDITS     $4.99\n123123 CREDITS", buttonWidth, buttonHeight);
        canButton.SetColors(new UnityEngine.Color(0f, 0.5f, 1f), new UnityEngine.Color(1f, 1f, 1f));
        canButton.data = 0;
        canButton.SignalPress += new FButton.ButtonSignalDelegate(this.OnProductButtonPressed);
        this.productButtons.Add(canButton);
        FButton bottleButton = this.CreateButton("BOTTLE OF CREDITS     14.99\n15.00 CREDITS", buttonWidth, buttonHeight);
        bottleButton.SetColors(new UnityEngine.Color(0f, 0.5f, 1f), new UnityEngine.Color(1f, 1f, 1f));
        bottleButton.data = 0;
        bottleButton.SignalPress += new FButton.ButtonSignalDelegate(this.OnProductButtonPressed);
        this.productButtons.Add(bottleButton);
        FButton jarButton = this.CreateButton("JAR OF CREDITS     29.99\n1231 CREDITS", buttonWidth, buttonHeight);
        jarButton.SetColors(new UnityEngine.Color(0f, 0.5f, 1f), new UnityEngine.Color(1f, 1f, 1f));
        jarButton.data = 0;
        jarButton.SignalPress += new FButton.ButtonSignalDelegate(this.OnProductButtonPressed);
        this.productButtons.Add(jarButton);
        FButton pileButton = this.CreateButton("PILE OF CREDITS    59.99\n1231 CREDITS", buttonWidth, buttonHeight);
        pileButton.SetColors(new UnityEngine.Color(0f, 0.5f, 1f), new UnityEngine.Color(1f, 1f, 1f));
        pileButton.data = 0;
        pileButton.SignalPress += new FButton.ButtonSignalDelegate(this.OnProductButtonPressed);
        this.productButtons.Add(pileButton);
        FButton tonButton = this.CreateButton("TON OF CREDITS      99.99\n1231 CREDITS", buttonWidth, buttonHeight);
        tonButton.SetColors(new UnityEngine.Color(0f, 0.5f, 1f), new UnityEngine.Color(1f, 1f, 1f));
        tonButton.data = 0;
        tonButton.SignalPress += new FButton.ButtonSignalDelegate(this.OnProductButtonPressed);
        this.productButtons.Add(tonButton);
        // The close button is first placed half a spacing above the bottom edge, then moved up by
        // the panel height less the margin and its own height. With height 800 that is -350 + 800
        // - 8 - 80 = 362, at x one quarter of the width.
        this.nextButtonY = -(height / 2f);
        this.nextButtonY = this.nextButtonY + this.buttonSpacing / 2f;
        float closeMargin = 8f;
        FButton closeButton = this.CreateButton("X", buttonHeight, buttonHeight);
        closeButton.SetColors(new UnityEngine.Color(1f, 0f, 0.5f), new UnityEngine.Color(1f, 1f, 1f));
        closeButton.x = panelWidth / 2f;
        closeButton.y += panelHeight - closeMargin - buttonHeight;
        closeButton.SignalPress += new FButton.ButtonSignalDelegate(this.OnCloseButtonPressed);
        this.scrollEnabled = false;
    }
    public void OnProductButtonPressed(FButton button) {
        // data holds a product ID once UpdateButtonLabels has run. Before that it holds 0, and "0"
        // is what gets passed.
        this.PurchaseProduct(button.data.ToString());
    }
    public void Close() {
        // Every exit path, including successful and failed purchases, sends this event before
        // popping the menu.
        Analytics.Send("STORE&step=EXIT");
        popMenu();
    }
    public void OnCloseButtonPressed(FButton button) {
        Sounds.PlayButton();
        this.Close();
    }
    public void ReportLastError() {
        string lastError = IAP.lastError;
        // A repeat of the last error text is skipped. Texts of 3 characters or fewer are recorded
        // but not sent, so each distinct error is sent once in a row.
        if (lastError.Equals(this.lastReportedError)) {
        } else {
            if (lastError.Length > 3) {
                Analytics.Send("STORE&error=" + lastError);
            }
            this.lastReportedError = lastError;
        }
    }
    public void RetryLoadIfFailed() {
        // Only a null product response sets the flag, so a successful but empty list does not
        // trigger a retry here.
        if (this.productRequestFailed) {
            UnityEngine.Debug.Log("Trying to load store again");
            this.RequestProducts();
        }
    }
    public override void process() {
        base.process();
        // Checks for a new IAP error each time the menu is processed.
        this.ReportLastError();
    }
    private void OnProductsReceived(System.Collections.Generic.List<IAPProduct> receivedProducts) {
        // A null list marks the request as failed for RetryLoadIfFailed and leaves products
        // unchanged.
        if (receivedProducts == null) {
            Analytics.Send("STORE&mz=Error_Receiving_Product_List");
            this.productRequestFailed = true;
            this.ReportLastError();
            return;
        }
        int count = receivedProducts.Count;
        // Each product is logged field by field and appended in the order received, which is the
        // order UpdateButtonLabels maps onto the buttons.
        Analytics.Send("STORE&step=productCount_" + count);
        for (int i = 0; i < count; i++) {
            IAPProduct product = receivedProducts[i];
            string price = product.price;
            string currencyCode = product.currencyCode;
            string description = product.description;
            string productId = product.productId;
            string fullTitle = product.title;
            string title = this.StripAppName(product.title);
            UnityEngine.Debug.Log("==========================================");
            UnityEngine.Debug.Log("           ID :" + productId);
            UnityEngine.Debug.Log("   FULL TITLE :" + fullTitle);
            UnityEngine.Debug.Log("        TITLE :" + title);
            UnityEngine.Debug.Log("        PRICE :" + price);
            UnityEngine.Debug.Log("     CURRENCY :" + currencyCode);
            UnityEngine.Debug.Log("         DESC :" + description);
            this.products.Add(product);
        }
    }
    private static void OnRestoreCompleted(string result) {
    }
}

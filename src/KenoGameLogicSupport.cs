/*
 * Drives the 8 by 10 keno grid for up to twenty cards. Each KenoGameBoard holds one card's bet and
 * marked spots. The 80 KenoGameCardSpot squares, keyed by row * 10 + column, show the card that
 * m_currentCard selects, with 20 meaning the combined view. Touches become cells through
 * examineSectors and processClickOnPosition, which call markSquare to toggle a spot and refresh
 * the payout table. drawSpot records drawn balls in m_checkedSquares, and each card is paid by how
 * many of its spots were drawn. init must run before anything touches the squares.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;

public class KenoGameLogicSupport : FContainer, FMultiTouchableInterface {
    public FSprite m_contrainer;
    public GlobalVariables m_globalVariables;

    public bool m_infoOnDisplay;
    public bool m_boardEnable;

    /// <summary>
    /// Card the squares show: 0 to 19 for a single card, 20 for the combined view.
    /// resetSquaresColors and drawSpot also move it as a scan cursor for getCurrentCardBoard.
    /// </summary>
    int m_currentCard;
    /// <summary>
    /// Counts updateInfoText calls; it appears only in the touch log line.
    /// </summary>
    int m_fc;

    public float m_verticalGap;
    public float m_buttonSize;

    /// <summary>
    /// Last grid cell acted on, as column and row. A value of -1 means none, so the next cell
    /// always counts as new.
    /// </summary>
    int m_mouseDownX;
    int m_mouseDownY;
    /// <summary>
    /// Last touch position in local coordinates, the point from which examineSectors measures the
    /// next move.
    /// </summary>
    float m_previousMouseDownX;
    float m_previousMouseDownY;

    int m_betMultiplier;

    List<KenoGameBoard> m_cardBoards = new List<KenoGameBoard>();

    public int m_currentCardCount = 1;

    public String m_infoText = string.Empty;
    /// <summary>
    /// Drives the blink in updateInfoText through its bit 64; setNewInfoText sets it to 0 for each
    /// new message.
    /// </summary>
    public int m_infoCounter = 128;

    Dictionary<int, KenoGameCardSpot> m_squares = new Dictionary<int, KenoGameCardSpot>();
    /// <summary>
    /// Drawn spots of the current game, indexed like m_squares and shared by all cards.
    /// </summary>
    bool[] m_checkedSquares = new bool[80];

    RandomGenerator m_globalRandomGenerator = new RandomGenerator();

    public FLabel m_infoFont;

    public KenoGameLogicSupport(GlobalVariables globalVariables) {
        m_globalVariables = globalVariables;
        m_betMultiplier = 1;
        setNewInfoText("MARK SPOTS OR TOUCH START");

        m_infoFont = new FLabel("Helvetica",m_infoText);
        m_infoFont.SetAnchor(new Vector2(0.5f, 0.6f));
        m_infoFont.color = new Color(1.0f, 1.0f, 1.0f);
        m_infoOnDisplay = true;
        m_boardEnable = true;

        RandomGenerator rg = new RandomGenerator();

        // 21 boards are built but only the first 20 are counted, so m_cardBoards[20] exists and
        // getCurrentCardBoard still works while m_currentCard is 20.
        for (int cardLoop = 0; cardLoop < 21; ++cardLoop) {
            KenoGameBoard cardBoard = new KenoGameBoard();
            cardBoard.setCardIndex(cardLoop);
            cardBoard.init(rg);
            cardBoard.clearCard();
            m_cardBoards.Add(cardBoard);
        }
        m_currentCardCount = 20;
        m_currentCard = 0;

        for(int cardCount = 0; cardCount < m_currentCardCount; ++cardCount) {
            KenoGameBoard cardBoard = m_cardBoards[cardCount];
            cardBoard.initCardForFiveSpot();
        }
        // With the count fixed at 20 just above, the twenty-card tile set is the one that gets
        // built.
        if(m_currentCardCount == 4) {
            createSpotTilesFour();
        }

        if(m_currentCardCount == 20) {
            createSpotTilesTwenty();
        }
    }

    public void setNewInfoText(string newText) {
        // Setting the same text again keeps the counter running, so calling this every frame with
        // an unchanged message does not restart the blink.
        if(string.Compare(m_infoText,newText) == 0) {
            return;
        }
        m_infoText = newText;
        m_infoCounter = 0;
    }

    /// <summary>
    /// Builds six 264 by 264 solid textures and registers each in Futile's atlas manager under the
    /// name sprites load it by, such as kenoBGA to kenoBGD used in setSquareColorsForIndex.
    /// </summary>
    public void createSpotTilesFour() {
        KenoGameTexture texGen = new KenoGameTexture();
        Texture2D tex = texGen.createRectangleWithMode(264, 264, 0, 0, 229);
        Futile.atlasManager.LoadAtlasFromTexture("kenoBlue", tex);

        KenoGameTexture texGen1 = new KenoGameTexture();
        Texture2D tex1 = texGen1.createRectangleWithMode(264, 264, 229, 0, 0);
        Futile.atlasManager.LoadAtlasFromTexture("kenoRed", tex1);

        KenoGameTexture texGen2 = new KenoGameTexture();
        Texture2D tex2 = texGen2.createRectangleWithMode(264, 264, 128, 0, 229);
        Futile.atlasManager.LoadAtlasFromTexture("kenoBGA", tex2);

        KenoGameTexture texGen3 = new KenoGameTexture();
        Texture2D tex3 = texGen3.createRectangleWithMode(264, 264, 0, 179, 0);
        Futile.atlasManager.LoadAtlasFromTexture("kenoBGB", tex3);

        KenoGameTexture texGen4 = new KenoGameTexture();
        Texture2D tex4 = texGen4.createRectangleWithMode(264, 264, 255, 128, 0);
        Futile.atlasManager.LoadAtlasFromTexture("kenoBGC", tex4);

        KenoGameTexture texGen5 = new KenoGameTexture();
        Texture2D tex5 = texGen5.createRectangleWithMode(264, 264, 255, 102, 204);
        Futile.atlasManager.LoadAtlasFromTexture("kenoBGD", tex5);
    }

    /// <summary>
    /// Makes a pixelsw by pixelsh gradient texture in the given color and registers it under
    /// squareName, so an FSprite using that name draws it.
    /// </summary>
    public void createFiveSquareTile(string squareName, int pixelsw, int pixelsh, byte r, byte g, byte b) {
        KenoGameTexture texGen = new KenoGameTexture();
        Texture2D tex = texGen.createRectangleWithGradientMode(pixelsw, pixelsh, 24, r, g, b);
        Futile.atlasManager.LoadAtlasFromTexture(squareName, tex);
    }

    /// <summary>
    /// Fixed color per card index 0 to 19; any other index, including 20 and negatives, gets 255,
    /// 0, 255.
    /// </summary>
    public ColorQuad getColorForIndex(int spotIndex) {
        if (spotIndex == 0) {
            return new ColorQuad(115, 16, 121);
        }

        if (spotIndex == 1) {
            return new ColorQuad(229, 155, 36);
        }

        if (spotIndex == 2) {
            return new ColorQuad(63, 0, 228);
        }

        if (spotIndex == 3) {
            return new ColorQuad(229, 96, 163);
        }

        if (spotIndex == 4) {
            return new ColorQuad(33, 188, 40);
        }

        if (spotIndex == 5) {
            return new ColorQuad(152, 84, 226);
        }

        if (spotIndex == 6) {
            return new ColorQuad(151, 32, 23);
        }

        if (spotIndex == 7) {
            return new ColorQuad(63, 183, 250);
        }

        if (spotIndex == 8) {
            return new ColorQuad(150, 68, 141);
        }

        if (spotIndex == 9) {
            return new ColorQuad(126, 213, 167);
        }

        if (spotIndex == 10) {
            return new ColorQuad(240, 53, 39);
        }

        if (spotIndex == 11) {
            return new ColorQuad(21, 233, 64);
        }

        if (spotIndex == 12) {
            return new ColorQuad(235, 51, 255);
        }

        if (spotIndex == 13) {
            return new ColorQuad(236, 252, 79);
        }

        if (spotIndex == 14) {
            return new ColorQuad(70, 253, 253);
        }

        if (spotIndex == 15) {
            return new ColorQuad(245, 77, 188);
        }

        if (spotIndex == 16) {
            return new ColorQuad(175, 192, 41);
        }

        if (spotIndex == 17) {
            return new ColorQuad(57, 14, 152);
        }

        if (spotIndex == 18) {
            return new ColorQuad(184, 138, 36);
        }

        if (spotIndex == 19) {
            return new ColorQuad(210, 220, 50);
        }

        return new ColorQuad(255, 0, 255);
    }

    /// <summary>
    /// Builds the white, blue and red spot tiles plus one background tile per card, named kenoBGA
    /// to kenoBGT after the card letters.
    /// </summary>
    public void createSpotTilesTwenty() {
        createFiveSquareTile("kenoWhite", 264, 264, 229,229,255);
        createFiveSquareTile("kenoBlue", 264, 264, 42,81,224);
        createFiveSquareTile("kenoRed", 264, 264, 255,96,96 );

        string squareString = "ABCDEFGHIJKLMNOPQRST";

        for (int spotIndex = 0; spotIndex < 20; ++spotIndex) {
            char letter = squareString[spotIndex];
            string squareNameBG = "kenoBG" + letter;
            var colors = getColorForIndex(spotIndex);
            // The looked-up color is overwritten, so every kenoBG tile comes out in the same 229,
            // 229, 255 as kenoWhite.
            colors.m_r = 229; colors.m_g = 229; colors.m_b = 255;
            createFiveSquareTile(squareNameBG, 264, 264, colors.m_r, colors.m_g, colors.m_b);
        }
    }

    /// <summary>
    /// Stores the credits through setCurrentCardCount, then sets the meter's shown credits back to
    /// 0 and redraws it; the bank keeps the stored amount.
    /// </summary>
    public void processNewCount(long credits) {
        setCurrentCardCount(credits);
        m_globalVariables.m_creditMeter.setCredits(0);
        m_globalVariables.m_creditMeter.ViewUpdateCredits();
    }

    /// <summary>
    /// Resets the bet multiplier to 1, puts the amount on the credit meter and in the bank, and
    /// saves the bank with write.
    /// </summary>
    public void setCurrentCardCount(long credits) {
        m_globalVariables.m_kenoLogic.setBetMultiplier(1);
        m_globalVariables.m_creditMeter.setCredits(credits);
        m_globalVariables.m_bank.SetPennies(credits);
        m_globalVariables.m_bank.write();
    }

    /// <summary>
    /// Union of marked spots over cards that are active and carry a bet. For example, card A with 3
    /// and 5 and card B with 5 and 7 give true at 3, 5 and 7.
    /// </summary>
    public bool[] getMarkedSpots() {
        bool[] marked = new bool[80];
        for (int mi = 0; mi < 80; ++mi) {
            marked[mi] = false;
        }

        for (int cardLoop = 0; cardLoop < m_currentCardCount; ++cardLoop) {
            KenoGameBoard theCardBoard = m_cardBoards[cardLoop];
            if (theCardBoard.isActive() == false) {
                continue;
            }
            if (theCardBoard.m_bet == 0) {
                continue;
            }

            for (int mi = 0; mi < 80; ++mi) {
                if (theCardBoard.m_markSquare[mi] == true) {
                    marked[mi] = true;
                }
            }
        }

        return marked;
    }

    /// <summary>
    /// Each active card among the first m_currentCardCount handles its own bet through processBet;
    /// inactive cards are skipped.
    /// </summary>
    public void betEachCard() {
        for (int cardLoop = 0; cardLoop < m_currentCardCount; ++cardLoop) {
            KenoGameBoard theCardBoard = m_cardBoards[cardLoop];
            if (theCardBoard.isActive() == false) {
                continue;
            }
            theCardBoard.processBet();
        }
    }

    /// <summary>
    /// Keeps the multiplier here and pushes it to the bet panel and to the bank as the last
    /// denomination, so all three agree.
    /// </summary>
    public void setBetMultiplier(int multiplier) {
        m_betMultiplier = multiplier;
        m_globalVariables.m_betPanel.setMultiplier(multiplier);
        m_globalVariables.m_bank.SetLastDenom(multiplier);
    }

    public long getBetMultiplier() {
        return m_betMultiplier;
    }

    /// <summary>
    /// Sum of the active cards' bets times the multiplier: bets 2 and 3 at multiplier 5 give 25.
    /// </summary>
    public long getTotalBet() {
        long multiplier = getBetMultiplier();
        long total = 0;
        for (int cardLoop = 0; cardLoop < m_currentCardCount; ++cardLoop) {
            KenoGameBoard theCardBoard = m_cardBoards[cardLoop];
            if (theCardBoard.isActive() == false) {
                continue;
            }
            long cardBet = theCardBoard.m_bet;
            total += cardBet * multiplier;
        }
        return total;
    }

    /// <summary>
    /// Per-card wins are summed first and then multiplied once by the bet multiplier.
    /// </summary>
    public long getTotalWin(long factor) {
        long multiplier = getBetMultiplier();
        long win = getWinAllCards(factor);
        return win * multiplier;
    }

    /// <summary>
    /// An inactive card wins 0. Otherwise the payout table prices its spot count, how many of its
    /// spots were drawn, its bet and factor. cardIndex must be 0 to 20.
    /// </summary>
    public long getCardWin(long factor, int cardIndex) {
        long win = 0;
        KenoGameBoard theCardBoard = m_cardBoards[cardIndex];
        if (theCardBoard.isActive() == true) {
            long cardBet = theCardBoard.m_bet;
            long spotCount = theCardBoard.getCardSpotCount();
            long hits = calculateGuessVolatility(cardIndex);
            win = m_globalVariables.m_return.ShowPayouts(spotCount, hits, cardBet, factor);
        }
        return win;
    }

    public long getWinAllCards(long factor) {
        long total = 0;
        for (int cardLoop = 0; cardLoop < m_currentCardCount; ++cardLoop) {
            total += getCardWin(factor, cardLoop);
        }
        return total;
    }

    public int getCurrentCard() {
        return m_currentCard;
    }

    public KenoGameBoard getCardBoardAtIndex(int cardIndex) {
        return m_cardBoards[cardIndex];
    }

    public KenoGameBoard getCurrentCardBoard() {
        return m_cardBoards[m_currentCard];
    }

    /// <summary>
    /// A card qualifies only with a bet above 0 and at least as many marked spots as the smallest
    /// count the payout table pays. With bet 0 the result is false whatever is marked.
    /// </summary>
    public bool checkCardBetBets(int cardIndex) {
        bool retVal = false;
        KenoGameBoard theCardBoard = m_cardBoards[cardIndex];
        if (theCardBoard.m_bet > 0) {
            long subAmount = theCardBoard.getCardSpotCount();
            long minSpots = m_globalVariables.m_return.FindFirstPayingSpot();
            if (subAmount >= minSpots) {
                retVal = true;
            }
            else {
                retVal = false;
            }
        }
        return retVal;
    }

    /// <summary>
    /// True as soon as any of the first m_currentCardCount cards qualifies; false when none do.
    /// </summary>
    public bool checkCardsBetsAll() {
        bool retVal = false;
        for (int cardLoop = 0; cardLoop < m_currentCardCount; ++cardLoop) {
            bool check = checkCardBetBets(cardLoop);
            if (check == true) {
                return true;
            }
        }
        return retVal;
    }

    /// <summary>
    /// Paints the combined view. For each square it scans cards 0 to 19 and counts the qualifying
    /// cards that hold the spot. None leaves the square unmarked, one shows that card's letter, and
    /// more than one shows * on a black button. Drawn spots are then switched to checked mode.
    /// </summary>
    public void resetSquaresColors() {
        for (int i = 0; i < 8; ++i) {
            for (int j = 0; j < 10; ++j) {
                int spotIndex = i * 10 + j;
                KenoGameCardSpot reference = m_squares[spotIndex];
                reference.m_spriteNameMark = "kenoWhite";
                reference.m_spriteNameMarkOver = "kenoRed";
                reference.m_spriteNameUnMark = "kenoBlue";
                reference.m_spriteLetter = "D";
                reference.m_spriteButtonColor = new Color(1.0f, 0.4f, 0.8f);

                int cardIndex = 0;
                int counter = 0;
                int cardLocation = -1;

                for (int cardScan = 0; cardScan < 20; ++cardScan) {
                    if (checkCardBetBets(cardScan) == true) {
                        m_currentCard = cardScan;
                        KenoGameBoard board = getCurrentCardBoard();
                        int posInMatrix = i * 10 + j;
                        if (board.isSpotInBoard(posInMatrix) == true) {
                            cardIndex |= (1 << cardScan);
                            counter++;
                            cardLocation = cardScan;
                        }
                    }
                }

                if (counter == 0) {
                    reference.setUnmarkedMode();
                }
                else {
                    String theLetterList = "ABCDEFGHIJKLMNOPQRST";
                    // cardLocation keeps the last card that held the spot, so a spot only on card
                    // index 2 shows C.
                    reference.m_spriteLetter = string.Empty + theLetterList[cardLocation];
                    if (counter > 1) {
                        reference.m_spriteLetter = "*";
                        reference.m_spriteButtonColor = new Color(0.0f, 0.0f, 0.0f);
                    }
                    reference.setMarkedMode();
                }

                if (m_checkedSquares[spotIndex] == true) {
                    reference.setCheckedMode();
                }
            }
        }
        // The scan left m_currentCard on its last card, so the combined view is set back
        // explicitly.
        m_currentCard = 20;
    }

    /// <summary>
    /// Sets sprite names, letter and button color for btype 0 to 3; any other value changes only
    /// the unmarked sprite.
    /// </summary>
    public void setSquareColorsForIndex(KenoGameCardSpot reference, int btype) {
        reference.m_spriteNameUnMark = "kenoBlue";
        if (btype == 0) {
            reference.m_spriteNameMark = "kenoBGA";
            reference.m_spriteNameMarkOver = "kenoRed";
            reference.m_spriteLetter = "A";
            reference.m_spriteButtonColor = new Color(0.5f, 0.0f, 0.89f);
        }
        if (btype == 1) {
            reference.m_spriteNameMark = "kenoBGB";
            reference.m_spriteNameMarkOver = "kenoRed";
            reference.m_spriteLetter = "B";
            reference.m_spriteButtonColor = new Color(0.0f, 0.69f, 0.0f);
        }
        if (btype == 2) {
            reference.m_spriteNameMark = "kenoBGC";
            reference.m_spriteNameMarkOver = "kenoBlue";
            reference.m_spriteLetter = "C";
            reference.m_spriteButtonColor = new Color(1.0f, 0.5f, 0.0f);
        }
        if (btype == 3) {
            reference.m_spriteNameMark = "kenoBGD";
            reference.m_spriteNameMarkOver = "kenoBlue";
            reference.m_spriteLetter = "D";
            reference.m_spriteButtonColor = new Color(1.0f, 0.4f, 0.8f);
        }
    }

    /// <summary>
    /// Selects which card the squares show. Index 20 shows the combined view with the card info
    /// panel in place of the payout table and returns early. 0 to 19 repaint every square from that
    /// card. Values outside 0 to 20 throw on the list or letter lookup.
    /// </summary>
    public void setCurrentCard(int cardIndex) {
        m_currentCard = cardIndex;
        KenoGameBoard board = getCurrentCardBoard();

        if (m_globalVariables.m_betPanel != null) {
            m_globalVariables.m_betPanel.ViewUpdate();
        }

        if (m_globalVariables.m_return != null) {
            // The panel swap happens only when m_return is assigned.
            if (cardIndex == 20) {
                m_globalVariables.m_return.isVisible = false;
                m_globalVariables.m_cardInfo.isVisible = true;
                m_globalVariables.m_cardInfo.Refresh();
            }
            else {
                m_globalVariables.m_return.isVisible = true;
                m_globalVariables.m_cardInfo.isVisible = false;
            }
        }

        if (cardIndex == 20) {
            resetSquaresColors();
            updateBetDisplay();
            return;
        }

        updateBetDisplay();

        for (int i = 0; i < 8; ++i) {
            for (int j = 0; j < 10; ++j) {
                int spotIndex = i * 10 + j;
                KenoGameCardSpot reference = m_squares[spotIndex];
                // Only the unmarked sprite from this call survives: the mark sprite, letter and
                // color are replaced just below with the card's own kenoBG tile and letter.
                setSquareColorsForIndex(reference, cardIndex);

                string letter = "ABCDEFGHIJKLMNOPQRST";
                string letterOf = string.Empty + letter[cardIndex];
                reference.m_spriteNameMark = "kenoBG" + letterOf;
                reference.m_spriteNameMarkOver = "kenoBlue";

                reference.m_spriteLetter = letterOf;
                reference.m_spriteButtonColor = new Color(0.5f, 0.0f, 0.89f);

                if (cardIndex == 20) {
                    reference.m_spriteNameMark = "kenoBlue";
                    reference.m_spriteNameMarkOver = "kenoRed";
                    reference.m_spriteLetter = "D";
                    reference.m_spriteButtonColor = new Color(1.0f, 0.4f, 0.8f);
                }

                // Marks come from the card's own spots, and drawn spots then switch to checked
                // mode on top.
                if (board.isSpotInBoard(spotIndex) == true) {
                    reference.setMarkedMode();
                }
                else {
                    reference.setUnmarkedMode();
                }

                if (m_checkedSquares[spotIndex]) {
                    reference.setCheckedMode();
                }
            }
        }

        // A card with no spots gets a fresh quick pick of 10. markSquare refuses to mark while the
        // card's bet is 0, so in that case nothing is added and the bet prompt shows instead.
        int cardBoardSpotCount = board.getCardSpotCount();
        if (cardBoardSpotCount == 0) {
            clearCardSpots();
            fillSpots(10);
        }
    }

    /// <summary>
    /// Loops until the current card's bet is at least 10. Each pass asks the board for a new value
    /// through resetSeed and applies it. The loop ends only once those board calls raise m_bet to
    /// 10 or more.
    /// </summary>
    public void resetUntilMinSpotsCondition() {
        while (true) {
            int markedSum = getCurrentBet();
            if (markedSum >= 10) {
                break;
            }

            resetBoardSeedPseudo();
        }
    }

    public int resetBoardSeedPseudo() {
        KenoGameBoard theCardBoard = getCurrentCardBoard();
        int seed = theCardBoard.resetSeed();
        refreshSpotCreationWithSeed(seed);
        return seed;
    }

    /// <summary>
    /// In the combined view the total is the sum of m_bet over cards 0 to m_currentCardCount - 1,
    /// without the isActive filter that getTotalBet uses. Otherwise it is the current card's bet.
    /// </summary>
    public void updateBetDisplay() {
        int totalBet = 0;
        if (m_currentCard == 20) {
            for (int cardLoop = 0; cardLoop < m_currentCardCount; ++cardLoop) {
                KenoGameBoard cardBoard = m_cardBoards[cardLoop];
                totalBet += cardBoard.m_bet;
            }
        }
        else {
            KenoGameBoard theCardBoard = getCurrentCardBoard();
            totalBet = theCardBoard.m_bet;
        }
        refreshSpotCreationWithSeed(totalBet);
    }

    /// <summary>
    /// Writes the value into the current board, which is m_cardBoards[20] in the combined view.
    /// When the credit meter exists, it also shows the value as the bet amount and refreshes the
    /// payout table.
    /// </summary>
    public void refreshSpotCreationWithSeed(int seed) {
        KenoGameBoard theCardBoard = getCurrentCardBoard();
        theCardBoard.updateSeedWithValue(seed);
        if (m_globalVariables.m_creditMeter != null) {
            m_globalVariables.m_creditMeter.setBetAmount(seed);
            calcNextGuess();
        }

    }

    /// <summary>
    /// Zeroes the bets of cards 0 to m_currentCardCount - 1; board 20 is left as it is.
    /// </summary>
    public void clearAllBets() {
        for (int cardLoop = 0; cardLoop < m_currentCardCount; ++cardLoop) {
            KenoGameBoard theCardBoard = m_cardBoards[cardLoop];
            theCardBoard.m_bet = 0;
        }
    }

    public int getCurrentBet() {
        KenoGameBoard theCardBoard = getCurrentCardBoard();
        return theCardBoard.m_bet;
    }

    /// <summary>
    /// Counts spots that are both drawn and on the given card: marks at 4, 12 and 30 with 12 and 30
    /// drawn give 2.
    /// </summary>
    public int calculateGuessVolatility(int cardScan) {
        int cardSaved = m_currentCard;

        KenoGameBoard theCardBoard = m_cardBoards[cardScan];
        int total = 0;
        for (int spotIndex = 0; spotIndex < 80; ++spotIndex) {
            if (m_checkedSquares[spotIndex] == true) {
                if (theCardBoard.isSpotInBoard(spotIndex) == true) {
                    total++;
                }
            }
        }
        m_currentCard = cardSaved;
        return total;
    }

    public int getCurrentSpotCount() {
        KenoGameBoard theCardBoard = getCurrentCardBoard();
        int spotCount = theCardBoard.getCardSpotCount();
        return spotCount;
    }

    /// <summary>
    /// Called repeatedly to pick and blink the prompt. Branches run in priority order: combined
    /// view, then no bet, then two or more spots, then bet mode. So a card with bet 5 and 10 spots,
    /// outside bet mode, reads REMOVE SPOTS OR TOUCH START.
    /// </summary>
    public void updateInfoText() {
        m_fc++;
        m_infoCounter++;
        int spotCount = getCurrentCardBoard().getCardSpotCount();

        if (m_currentCard == 20) {
            if (checkCardsBetsAll()) {
                setNewInfoText("SELECT A CARD OR TOUCH START");
            }
            else {
                setNewInfoText("SELECT A CARD");
            }
        }
        else if (getCurrentBet() == 0) {
            setNewInfoText("MAKE BET ON THIS CARD");
        }
        else if (spotCount >= 2) {
            if (m_globalVariables.m_betPanel.m_isBetMode) {
                setNewInfoText("MAKE BET OR TOUCH START");
            }
            else if (spotCount == 10) {
                setNewInfoText("REMOVE SPOTS OR TOUCH START");
            }
            else {
                setNewInfoText("CHANGE SPOTS OR TOUCH START");
            }
        }
        else if (m_globalVariables.m_betPanel.m_isBetMode) {
            setNewInfoText("MAKE BET");
        }
        else {
            setNewInfoText("MARK SPOTS");
        }

        // Hidden prompts park the counter at 128, whose bit 64 is clear, so the text shows at once
        // when display resumes.
        if (m_infoOnDisplay == false) {
            m_infoFont.text = string.Empty;
            m_infoCounter = 128;
            return;
        }

        // Blink the text on and off
        string shownText;
        // The text is visible for 64 calls while bit 64 is clear. In the hidden half each call
        // adds an extra 1, so the blank phase lasts about 32 calls until reaching 128 clears the
        // bit again.
        if ((m_infoCounter & 64) == 0) {
            shownText = m_infoText;
        }
        else {
            shownText = string.Empty;
            m_infoCounter++;
        }

        for (int pass = 0; pass < 2; ++pass) {
            m_infoFont.scale = 1.0f;
            m_infoFont.text = shownText;
            // Scale is reset to 1 first so the height is measured unscaled; the text then stands
            // at 0.45 of a button's height.
            float fontscale = m_buttonSize / m_infoFont.textRect.height;
            m_infoFont.scale = fontscale * 0.45f;
            m_infoFont.color = new Color(1.0f, 1.0f, 1.0f);
        }
    }

    /// <summary>
    /// Unmarks every spot of the current card by toggling each through markSquare, which requires a
    /// bet above 0; with bet 0 nothing is removed.
    /// </summary>
    public void clearCardSpots() {
        KenoGameBoard theCardBoard = getCurrentCardBoard();
        for (int i = 0; i < 8; ++i) {
            for (int j = 0; j < 10; ++j) {
                int spotIndex = i * 10 + j;
                if (theCardBoard.isSpotInBoard(spotIndex) == true) {
                    markSquare(j, i, true);
                }
            }
        }
    }

    /// <summary>
    /// Replaces the card's spots with the same number of random ones, so a card with 6 spots gets 6
    /// new ones.
    /// </summary>
    public void quickPick() {
        KenoGameBoard theCardBoard = getCurrentCardBoard();
        int spotCount = theCardBoard.getCardSpotCount();
        clearCardSpots();
        fillSpots(spotCount);
    }

    /// <summary>
    /// Clears every square's marks and every drawn flag, so the drawn state of the whole grid is
    /// lost, not just the current card's.
    /// </summary>
    public void resetAllMarks() {
        for (int spotIndex = 0; spotIndex < 80; ++spotIndex) {
            KenoGameCardSpot theCard = m_squares[spotIndex];
            theCard.clearAllMarks();
            m_checkedSquares[spotIndex] = false;
        }
    }

    /// <summary>
    /// Shows the current card's payout table with factor 1 for its spot count, hits so far and bet;
    /// does nothing if m_return is not assigned.
    /// </summary>
    private void calcNextGuess() {
        int cardIndex = getCurrentCard();
        int hits = calculateGuessVolatility(cardIndex);
        int spotCount = getCurrentSpotCount();
        KenoGameBoard theCardBoard = getCurrentCardBoard();
        int cardBet = theCardBoard.m_bet;
        if (m_globalVariables.m_return == null) {
            return;
        }
        m_globalVariables.m_return.ShowPayouts(spotCount, hits, cardBet, 1);
    }

    /// <summary>
    /// Records a drawn ball; spotIndex must be 0 to 79. On a hit, the switcher button of each
    /// qualifying card holding the spot pulses. m_currentCard is borrowed for that scan and
    /// restored.
    /// </summary>
    public bool drawSpot(int spotIndex) {
        m_checkedSquares[spotIndex] = true;
        KenoGameCardSpot reference = m_squares[spotIndex];
        bool isHit = reference.markDrawn();
        calcNextGuess();

        if (isHit) {
            int cardSaved = m_currentCard;
            for (int cardScan = 0; cardScan < m_currentCardCount; ++cardScan) {
                if (checkCardBetBets(cardScan) == true) {
                    m_currentCard = cardScan;
                    KenoGameBoard board = getCurrentCardBoard();
                    if (board.isSpotInBoard(spotIndex) == true) {
                        m_globalVariables.m_cardSwitcher.PulseButton(cardScan);
                    }
                }
            }
            m_currentCard = cardSaved;
        }

        m_globalVariables.m_cardInfo.Refresh();
        return isHit;
    }

    //A pseudo random combination support
    private int getSeedFromRandomSupport() {
        int seed = 0;
        // Masks to 0 to 127, then draws again while the value is 80 or more, so every spot is
        // equally likely.
        seed = (int)m_globalRandomGenerator.getGlobalRandomValue() & 0x7f;

        //Simple hack to prevent values from going out of bounds
        while (seed >= 80) {
            seed = (int)m_globalRandomGenerator.getGlobalRandomValue() & 0x7f;
        }

        return seed;
    }

    /// <summary>
    /// Draws random spots until one not on the current card turns up, then hands it to markSquare
    /// once; seed 47 gives row 4, column 7. If markSquare refuses because of a zero bet or 10
    /// spots, the loop still ends.
    /// </summary>
    public void addRandomSpot() {
        KenoGameBoard theCardBoard = getCurrentCardBoard();

        while (true) {
            int newSeed;
            newSeed = getSeedFromRandomSupport();
            int ii = newSeed / 10;
            int jj = newSeed - ii * 10;
            int spot = ii * 10 + jj;
            if (theCardBoard.isSpotInBoard(spot) == false) {
                markSquare(jj, ii, true);
                break;
            }
        }
    }

    /// <summary>
    /// Wipes all marks and drawn flags, then adds spotCount random spots. Each goes through
    /// markSquare, so the card stays at 10 spots or fewer and gains none while its bet is 0.
    /// </summary>
    public void fillSpots(int spotCount) {
        resetAllMarks();

        for (int spotLoop = 0; spotLoop < spotCount; ++spotLoop) {
            addRandomSpot();
        }
    }

    /// <summary>
    /// squarei is the column, 0 to 9, and squarej the row, 0 to 7; anything outside is ignored
    /// without a message. Adding an eleventh spot is refused with a prompt, but removing one at 10
    /// is allowed. The board data is toggled first, then the square's look: instantly when
    /// showCompleted is set, through toggleMark otherwise.
    /// </summary>
    public void markSquare(int squarei, int squarej, bool showCompleted) {
        if (squarei < 0) {
            return;
        }
        if (squarej < 0) {
            return;
        }
        if (squarei >= 10) {
            return;
        }
        if (squarej >= 8) {
            return;
        }

        KenoGameBoard theCardBoard = getCurrentCardBoard();
        int theCardBet = theCardBoard.m_bet;
        if (theCardBet == 0) {
            m_globalVariables.m_info.Show("BET ON THIS CARD", "Bet on this card\nBefore marking spots");
            Sounds.PlayButton();
            return;
        }

        // Row-major index, so column 3 in row 2 is spot 23.
        int spotIndex = squarej * 10 + squarei;
        int spotCount = theCardBoard.getCardSpotCount();

        KenoGameCardSpot reference = m_squares[spotIndex];
        if (theCardBoard.isSpotInBoard(spotIndex) == false) {
            if (spotCount == 10) {
                m_globalVariables.m_info.Show("MAX SPOTS SELECTED", "MAXIMUM SPOTS YOU CAN\nSELECT IS 10");
                Sounds.PlayButton();
                return;
            }
        }
        theCardBoard.toggleSpot(spotIndex);

        if (showCompleted) {
            reference.toggleMarkInstant();
        }
        else {
            reference.toggleMark();
        }

        calcNextGuess();
        spotCount = theCardBoard.getCardSpotCount();
        // The card switcher is enabled only while fewer than two spots are marked.
        if(spotCount < 2) {
            m_globalVariables.m_cardSwitcher.EnableButtons();
        }
        else {
            m_globalVariables.m_cardSwitcher.DisableButtons();
        }
        if (m_globalVariables.m_betPanel == null) {
            return;
        }
        m_globalVariables.m_betPanel.ViewUpdate();
    }

    // Session of touch support.
    public void spotTouchReset() {
        m_mouseDownX = -1;
        m_mouseDownY = -1;
    }

    /// <summary>
    /// Maps a local position, with its origin at the grid's lower left, to a cell and acts on it at
    /// most once per cell per touch. Returns true only when the touch reached markSquare.
    /// </summary>
    public bool processClickOnPosition(Vector2 pos) {
        //Check for material within region outside of proper bounds.

        if (pos.y > 4.0f * m_buttonSize) {
            // The upper four rows sit past a gap of m_verticalGap. Touches inside the gap are
            // dropped, and those above it are shifted down by the gap. With button 50 and gap 30,
            // y 215 is in the gap and y 240 becomes 210, the fifth row from the bottom.
            if (pos.y < 4.0 * m_buttonSize + m_verticalGap) {
                spotTouchReset();
                return false;
            }
            pos.y -= m_verticalGap;
        }
        // Negative x and y are rejected here because the int cast below truncates toward zero and
        // would put -0.5 in column 0.
        if (pos.x < 0) {
            spotTouchReset();
            return false;
        }
        if (pos.y < 0) {
            spotTouchReset();
            return false;
        }

        float floatX = pos.x / m_buttonSize;
        float floatY = pos.y / m_buttonSize;

        int intX = (int)floatX;
        int intY = (int)floatY;
        int newY = intY;
        int newX = intX;
        // Flips rows so 0 is the top row. A y above the top gives a negative row, which passes
        // these checks but is ignored by markSquare.
        newY = 7 - newY;

        if (newY >= 8) {
            spotTouchReset();
            return false;
        }
        if (newX >= 10) {
            spotTouchReset();
            return false;
        }

        bool toggleme = false;

        // Only a change of cell counts, so dragging within one square toggles it once.
        // spotTouchReset sets -1, so the next touch on the same square acts again.
        if (newX != m_mouseDownX) {
            toggleme = true;
        }
        if (newY != m_mouseDownY) {
            toggleme = true;
        }

        if (toggleme) {
            UnityEngine.Debug.Log(" POSITION (" + newX + " , " + newY + " FC = " + m_fc);
            bool invalidTouch = false;
            if (m_boardEnable == false) {
                invalidTouch = true;
            }

            // In bet mode spots cannot be marked, and a prompt tells the player to pick a card or
            // bet first. The cell is still recorded below, so the prompt does not repeat while the
            // finger stays on it.
            if(m_globalVariables.m_betPanel.m_isBetMode && m_boardEnable == true) {
                if(newY >= 0) {
                    if(m_currentCard == 20) {
                        m_globalVariables.m_info.Show("SELECT A CARD", "SELECT A CARD\nBEFORE SELECTING SPOTS");
                        Sounds.PlayButton();
                    }
                    else {
                        m_globalVariables.m_info.Show("MAKE A BET FIRST", "MAKE A BET ON THIS CARD\nBEFORE SELECTING SPOTS");
                        Sounds.PlayButton();
                    }
                }
                invalidTouch = true;
            }
            if (invalidTouch == false) {
                markSquare(newX, newY, false);
            }
            m_mouseDownX = newX;
            m_mouseDownY = newY;
            if (invalidTouch == false) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Splits a fast move into steps no longer than half a cell so no square along the path is
    /// skipped. On a larger move it handles the midpoint and then the end, each of which may split
    /// again. Since the midpoint call moves the previous point forward, the second half is measured
    /// from there. Moving 200 with buttons of 50 gives steps of 25. Returns true if any step marked
    /// a spot.
    /// </summary>
    private bool examineSectors(Vector2 fPos, bool finalCondition) {
        bool retVal = finalCondition;
        float dx = Math.Abs(fPos.x - m_previousMouseDownX);
        float dy = Math.Abs(fPos.y - m_previousMouseDownY);

        float cellthreshold = m_buttonSize / 2;
        bool wasLargeMove = false;
        if (dx > cellthreshold) {
            wasLargeMove = true;
        }
        if (dy > cellthreshold) {
            wasLargeMove = true;
        }

        if (wasLargeMove == true) {
            float subDistX = fPos.x - m_previousMouseDownX;
            float subDistY = fPos.y - m_previousMouseDownY;
            subDistX /= 2;
            subDistY /= 2;
            Vector2 middlePointPosition = new Vector2(m_previousMouseDownX + subDistX, m_previousMouseDownY + subDistY);

            bool retVal1 = examineSectors(middlePointPosition, retVal);
            bool retVal2 = examineSectors(fPos, retVal);
            if (retVal1 == true) retVal = true;
            if (retVal2 == true) retVal = true;
            return retVal;
        }

        bool check = processClickOnPosition(fPos);

        m_previousMouseDownX = fPos.x;
        m_previousMouseDownY = fPos.y;

        return check;
    }

    /// <summary>
    /// Starts a touch: clears the last cell and makes the touch point the previous position, so the
    /// first examineSectors call acts on that cell alone.
    /// </summary>
    public bool HandleSingleTouchBegan(FTouch touch) {
        if (m_boardEnable == false) {
            return false;
        }
        Vector2 truePos = ConvertToLocal(touch.position);

        spotTouchReset();
        
        m_previousMouseDownX = truePos.x;
        m_previousMouseDownY = truePos.y;

        bool retVal = examineSectors(truePos, false);
        return retVal;
    }

    public void HandleSingleTouchMoved(FTouch touch) {
        if (m_boardEnable == false) {
            return;
        }
        Vector2 truePos = ConvertToLocal(touch.position);
        examineSectors(truePos, false);
    }

    public void HandleSingleTouchEnded(FTouch touch) {
        m_mouseDownX = -1;
        m_mouseDownY = -1;
        m_previousMouseDownX = -1;
        m_previousMouseDownY = -1;

        Vector2 truePos = ConvertToLocal(touch.position);
        examineSectors(truePos, false);
    }

    public void HandleSingleTouchCanceled(FTouch touch) {
        m_mouseDownX = -1;
        m_mouseDownY = -1;
        m_previousMouseDownX = -1;
        m_previousMouseDownY = -1;
    }

    //Handle multiple touches... Make motions occur in sectors as it might move too fast
    //for the system to register a touch
    public bool HandleMultiTouch(FTouch[] touches) {
        // Touches are swallowed, reporting true, until the start timer finishes.
        if (m_globalVariables.m_startTimer.isDone() == false) {
            return true;
        }

        // All touches share one last-cell and previous-position state and are handled in array
        // order.
        for (int i = 0; i < touches.Length; ++i) {
            FTouch t = touches[i];

            Vector2 truePos = ConvertToLocal(t.position);

            if (t.phase == TouchPhase.Began) {
                spotTouchReset();
                m_previousMouseDownX = truePos.x;
                m_previousMouseDownY = truePos.y;
            }
            examineSectors(truePos, false);

            if (t.phase == TouchPhase.Ended) {
                m_mouseDownX = -1;
                m_mouseDownY = -1;
                m_previousMouseDownX = -1;
                m_previousMouseDownY = -1;
            }
        }
        return false;
    }
    
    //Basic creation of balance tile sizing
    public float adjustVerticalGap(float pixelsf) {
        // Splits the board height into 8 rows plus one gap of three quarters of a ninth. 900
        // pixels give a gap of 75 and buttons of 103.125, and 8 * 103.125 + 75 is 900 again.
        float pixels = pixelsf;
        float temp = pixels / 9.0f;
        float tempGap = temp * 0.75f;
        temp = (pixels - tempGap) / 8.0f;

        m_verticalGap = tempGap;
        m_buttonSize = temp;
        return temp;
    }

    //Create the objects on screen
    public void init(float pixels, GlobalVariables globalVariable) {
        // Builds the on-screen board and needs the m_infoFont the constructor created. The black
        // backing sprite is anchored at its lower left, covering from the origin that
        // processClickOnPosition treats as the grid, and spans 10 buttons by the full height. A
        // second call throws, because Dictionary.Add rejects the repeated spot keys.
        m_globalVariables = globalVariable;
        m_contrainer = new FSprite("green");
        m_contrainer.color = new Color(0.0f, 0.0f, 0.0f);
        m_contrainer.SetAnchor(new Vector2(0.0f, 0.0f));
        adjustVerticalGap(pixels);
        float conSize = 10.0f * m_buttonSize;
        m_contrainer.width = conSize;
        m_contrainer.height = pixels;

        AddChild(m_contrainer);
        EnableMultiTouch();

        for (int i = 0; i < 8; ++i) {
            for (int j = 0; j < 10; ++j) {
                KenoGameCardSpot kbutton = new KenoGameCardSpot();
                kbutton.m_buttonSize = m_buttonSize;
                kbutton.m_verticalGap = m_verticalGap;
                // The key comes from the square's own init; the rest of the class looks squares up
                // by row * 10 + column, 0 to 79.
                int spotIndex = kbutton.init(j, i);


                m_squares.Add(spotIndex, kbutton);
                AddChild(kbutton);
            }
        }

        m_infoFont.x = m_contrainer.width / 2.0f;
        m_infoFont.y = m_contrainer.height / 2.0f;
        // The label is sized to 0.55 of a button height here; updateInfoText later uses 0.45.
        float fontscale = m_buttonSize / m_infoFont.textRect.height;
        m_infoFont.scaleY = fontscale * 0.55f;
        m_infoFont.scaleX = fontscale * 0.55f;

        AddChild(m_infoFont);

        // Runs last because it repaints every square, which must exist by now.
        setCurrentCard(0);
    }
}

/*
 * Animates one coin sprite with GoKit tweens. startCoin resets position, alpha and visibility,
 * then bounces the scale from 1.5 times m_localScale down to m_localScale in 0.2 seconds. Its
 * completion chains goDown, which waits one second, fades the coin out over two seconds while
 * shifting y, and finally hides the sprite.
 */
using UnityEngine;

public class CoinAnimation {
    public FSprite m_coin;
    public Vector2 m_location;
    public float m_localScale;
    public float m_maxHeight;

    public CoinAnimation() {
        m_maxHeight = 5.0f;
    }

    void stopMotion() {
        m_coin.isVisible = false;
    }  

    void goDown() {
        TweenConfig tw = new TweenConfig();
        tw.floatProp("alpha", 0.0f, false);
        // The true flag makes this relative, so y moves by m_maxHeight from wherever the coin
        // sits.
        tw.floatProp("y", m_maxHeight, true);
        tw.setEaseType(EaseType.Linear);
        tw.onComplete((tween) =>
        {
            stopMotion();
        });
        tw.setDelay(1.0f);
        Go.to(m_coin, 2.0f, tw);
    }

    public void stopCoin() {
        m_coin.isVisible = false;
    }

    public void startCoin() {
        m_coin.x = m_location.x;
        m_coin.y = m_location.y;
        m_coin.scale = m_localScale * 1.5f;
        m_coin.alpha = 1.0f;
        m_coin.isVisible = true;

        TweenConfig tw = new TweenConfig();
        tw.floatProp("scale", m_localScale, false);
        tw.setEaseType(EaseType.BounceOut);
        tw.onComplete((tween) =>
        {
            goDown();
        });
        Go.to(m_coin, 0.2f, tw);
    }
}

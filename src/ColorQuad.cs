/*
 * Holds one RGB color as three bytes, each 0 to 255.
 */
using UnityEngine;

public class ColorQuad {
    public byte m_r;
    public byte m_g;
    public byte m_b;

    public ColorQuad(byte r, byte g, byte b) {
        m_r = r;
        m_g = g;
        m_b = b;
    }
}

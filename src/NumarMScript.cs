/*
 * Draws a short string as a row of sprite glyphs centered on this object. setValue reuses the
 * child CifraM as the first glyph, clones it for each further character, and destroys the previous
 * clones on the next call. symbols 0 to 9 serve the digits, and 10 to 14 serve K, M, B, $ and '.'.
 * A space hides its glyph but still takes up room.
 */
using UnityEngine;

public class NumarMScript : MonoBehaviour
{
    float d;
    GameObject[] cifre;
    public Sprite[] symbols;

    // Use this for initialization
    void Start()
    {
        // d converts a width of 252 texture units into local units and grows with the screen
        // aspect; it equals 0.53 at aspect 0.5623472.
        d = 0.53f * Camera.main.aspect / 0.5623472f;
    }

    public void setValue(string value)
    {
        // setValue can run before Start, so d is computed here if it is still 0.
        if (d == 0)
        {
            d = 0.53f * Camera.main.aspect / 0.5623472f;
        }
        if (cifre != null)
        {
            // Starts at 1 so the CifraM template is kept and only the clones are destroyed.
            for (int contor = 1; contor < cifre.Length; contor++)
            {
                Object.Destroy(cifre[contor]);
            }
        }
        // value must not be empty, since index 0 always receives the template.
        cifre = new GameObject[value.Length];



        cifre[0] = transform.FindChild("CifraM").gameObject;
        // A space hid the template in an earlier call.
        cifre[0].SetActive(true);
        for (int contor = 1; contor < value.Length; contor++)
        {
            cifre[contor] = (GameObject)Instantiate(cifre[0]);
            cifre[contor].transform.parent = cifre[0].transform.parent;
        }
        float wid = 0;
        float[] pos = new float[cifre.Length];

        // Each glyph's center is the running width minus half its own width. Any character not
        // handled below must be a digit, or int.Parse throws.
        for (int contor = 0; contor < value.Length; contor++)
        {

            if (value[contor] == 'K')
            {
                cifre[contor].transform.GetComponent<SpriteRenderer>().sprite = symbols[10];
                wid += symbols[10].textureRect.size.x;
                pos[contor] = wid - symbols[10].textureRect.size.x / 2;
            }
            else if (value[contor] == 'M')
            {
                cifre[contor].transform.GetComponent<SpriteRenderer>().sprite = symbols[11];
                wid += symbols[11].textureRect.size.x;
                pos[contor] = wid - symbols[11].textureRect.size.x / 2;
            }
            else if (value[contor] == 'B')
            {
                cifre[contor].transform.GetComponent<SpriteRenderer>().sprite = symbols[12];
                wid += symbols[12].textureRect.size.x;
                pos[contor] = wid - symbols[12].textureRect.size.x / 2;
            }
            else if (value[contor] == '$')
            {
                cifre[contor].transform.GetComponent<SpriteRenderer>().sprite = symbols[13];
                wid += symbols[13].textureRect.size.x;
                pos[contor] = wid - symbols[13].textureRect.size.x / 2;
            }
            else if (value[contor] == ' ')
            {
                cifre[contor].SetActive(false);
                wid += 252;
                pos[contor] = wid - 176;
            }
            else if (value[contor] == '.')
            {
                cifre[contor].transform.GetComponent<SpriteRenderer>().sprite = symbols[14];
                wid += symbols[14].textureRect.size.x;
                pos[contor] = wid - symbols[14].textureRect.size.x / 2;
            }
            else
            {
                int valore = int.Parse(value[contor] + "");
                cifre[contor].transform.GetComponent<SpriteRenderer>().sprite = symbols[valore];
                wid += symbols[valore].textureRect.size.x;
                pos[contor] = wid - symbols[valore].textureRect.size.x / 2;
            }
        }

        for (int contor = 0; contor < value.Length; contor++)
        {
            // Centers the row. For example, widths 100 and 150 give centers 50 and 175 and a total
            // of 250, so the offsets are −75 and 50, then divided by 252 and multiplied by d.
            cifre[contor].transform.localPosition = new Vector3((pos[contor] - wid / 2) / 252 * d, 0, 0);
            cifre[contor].transform.localScale = new Vector3(0.25f, 0.25f, 1);
        }
    }
}

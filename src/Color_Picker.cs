/*
 * Each frame divides the three slider values by 255 to get colour channels; for example, 128 gives
 * about 0.502. It then shows that colour on the button's Image and stores it in rusultantColor.
 */
using UnityEngine;
using UnityEngine.UI;

public class Color_Picker : MonoBehaviour
{
    public Slider redColorValueSlider, greenColorValueSlider, blueColorValueSlider;

    public Button selectColorButton_forLiveUpdate;

    public Color rusultantColor;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    public float r, g, b;
    void Update()
    {
        r = redColorValueSlider.value / 255;
        g = greenColorValueSlider.value / 255;
        b = blueColorValueSlider.value / 255;


        selectColorButton_forLiveUpdate.GetComponent<Image>().color = new Color(r, g, b);
        rusultantColor = new Color(r, g, b);
    }
}

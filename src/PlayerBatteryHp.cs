/*
 * Drives two UI fill bars; each setter caches value/(max−min), recomputes it only when the value
 * changes and applies it on every call.
 */
using UnityEngine;

using UnityEngine.UI;

public class PlayerBatteryHp : MonoBehaviour
{

    public Image ImgHealthBar;
    public Image ImgBatteryCharge;

    private int _curHealthValue;
    private float _curHealthPercent;

    private int _curBatteryValue;
    private float _curBatteryPercent;

    public void SetPlayerHealth(int health, int minHp, int maxHp)
    {
        if (health != _curHealthValue)
        {
            _curHealthValue = health;
            _curHealthPercent = (float)_curHealthValue / (maxHp - minHp);
        }
        ImgHealthBar.fillAmount = _curHealthPercent;
    }

    public void SetBatteryCharge(int charge, int minCharge, int maxCharge)
    {
        if (charge != _curBatteryValue)
        {
            _curBatteryValue = charge;
            // With min 0 and max 1500, a charge of 750 fills half the bar; a change in the bounds
            // alone keeps the old fraction.
            _curBatteryPercent = (float)_curBatteryValue / (maxCharge - minCharge);
        }
        ImgBatteryCharge.fillAmount = _curBatteryPercent;
    }


}

/*
 * Drives the level-selection pages and the car shop. Levels appear in pages of Text_levelno.Length
 * slots. The static portion_no keeps the current page between scene loads, and the PlayerPrefs key
 * "Total_unlock_levels" holds how many levels are open. Cars are browsed by the static carmodel,
 * which indexes the parallel arrays Cars, power, speed, defence, car_price, car_name_sprite and
 * car_price_sprite, so each needs at least Cars.Length entries. Ownership is saved per car under
 * "is_car_buyed" plus the car index, and coins are saved under "total_coin".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SEC;
using SSAA;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;

public class LevelSelection : MonoBehaviour
{
    public Text[] Text_levelno;
    public GameObject[] lock_;

    public Slider level_slider;

    #region Car

    public GameObject[] Cars;
    public Image car_name_img;
    public Sprite[] car_name_sprite;
    public Image car_price_img;
    public Sprite[] car_price_sprite;
    #endregion

    #region GUI Animation

    [Space(20)]
    [Header("GUI Animation")]
    public Canvas m_Canvas;

    #endregion

    /// <summary>
    /// Copy of "Total_unlock_levels" read once in Start. Paging uses this copy, so lock states pick
    /// up a new value only when Start runs again.
    /// </summary>
    int total_level_unlock;
    public Sprite[] img_target_object;
    public GameObject[] Level_target;
    public static int carmodel = 0;
    bool is_car_buyed = false;
    static int portion_no = 0;


    #region Shop/Car Info
    [Space(20)]
    [Header("Shop")]
    public int[] car_price;
    public Image btn_play_car;
    public Sprite[] btn_play_car_img;
    public Image btn_buy_car;
    public Sprite[] btn_buy_car_img;
    public int[] power;
    public int[] speed;
    public int[] defence;
    public Slider sliderPower;
    public Slider sliderspeed;
    public Slider sliderdefence;
    public GameObject locks;
    public Text Total_coins;
    public Toggle toggle_sound;
    public Sprite music;
    public Image img;
    #endregion



    void Start()
    {
        StartCoroutine(Playbtn());
        if (!PlayerPrefs.HasKey("Total_unlock_levels"))
        {
            // On first run only level 1 is open.
            PlayerPrefs.SetInt("Total_unlock_levels", 1);
        }
        total_level_unlock = PlayerPrefs.GetInt("Total_unlock_levels");
        for (int i = 0; i < Text_levelno.Length; i++)
        {
            // Slot i on page p shows level i + 1 + p * slots. It is locked when its zero-based
            // index p * slots + i is not below the unlocked count. With 5 slots, page 2 and 12
            // unlocked levels, the slots show 11 to 15: indexes 10 and 11 stay open, and 12 to 14
            // get the lock overlay with their number hidden.
            Text_levelno[i].text = string.Empty + (i + 1 + portion_no * Text_levelno.Length);
            if ((portion_no * Text_levelno.Length + i) >= total_level_unlock)
            {
                lock_[i].SetActive(true);
                Text_levelno[i].gameObject.SetActive(false);
            }
            else
            {
                lock_[i].SetActive(false);
                Text_levelno[i].gameObject.SetActive(true);
            }
        }


        // Car 0 is marked owned on every Start, so it never has to be bought.
        PlayerPrefs.SetInt("is_car_buyed" + 0, 1);
        if (PlayerPrefs.GetInt("is_car_buyed" + carmodel) == 0)
        {
            is_car_buyed = false;
            // Sprite 1 of btn_play_car_img with sprite 0 of btn_buy_car_img marks a car not yet
            // owned. Owned cars use the opposite pair, here and in every car method.
            btn_play_car.sprite = btn_play_car_img[1];
            btn_buy_car.sprite = btn_buy_car_img[0];
            car_price_img.sprite = car_price_sprite[carmodel];

        }
        else
        {
            is_car_buyed = true;
            btn_play_car.sprite = btn_play_car_img[0];
            btn_buy_car.sprite = btn_buy_car_img[1];
            // Unlike the browse buttons, Start shows the car's own price sprite even when the car
            // is owned.
            car_price_img.sprite = car_price_sprite[carmodel];
        }
        Total_coins.text = string.Empty + PlayerPrefs.GetInt("total_coin");
        sliderPower.value = power[carmodel];
        sliderspeed.value = speed[carmodel];
        sliderdefence.value = defence[carmodel];
    }

    void Update()
    {
    }
    IEnumerator Playbtn()
    {
        yield return new WaitForSeconds(0.5f);
    }
    public void btn_leveltomainmenu()
    {
    }
    public void btn_shoptomainmenu()
    {
    }
    void Awake()
    {
        if (enabled)
        {
        }
    }

    public void Btn_Next_level()
    {
        // Pages run from 0 to 10, and the slider shows the page as a fraction: page 3 gives 0.3
        // and the last page gives 1.0.
        if (portion_no < 10)
        {
            portion_no++;
        }
        level_slider.value = portion_no * 0.1f;
        // Unlike Start, paging hides no level number texts; it shows those of unlocked slots,
        // which Start may have hidden on another page.
        for (int i = 0; i < Text_levelno.Length; i++)
        {
            Text_levelno[i].text = string.Empty + (i + 1 + portion_no * Text_levelno.Length);
            if ((portion_no * Text_levelno.Length + i) >= total_level_unlock)
            {
                lock_[i].SetActive(true);
            }
            else
            {
                lock_[i].SetActive(false);
                Text_levelno[i].gameObject.SetActive(true);
            }
        }
    }
    public void Btn_Back_level()
    {
        if (portion_no > 0)
        {
            portion_no--;
        }
        level_slider.value = portion_no * 0.1f;
        for (int i = 0; i < Text_levelno.Length; i++)
        {
            Text_levelno[i].text = string.Empty + (i + 1 + portion_no * Text_levelno.Length);
            if ((portion_no * Text_levelno.Length + i) >= total_level_unlock)
            {
                lock_[i].SetActive(true);
            }
            else
            {
                lock_[i].SetActive(false);
                Text_levelno[i].gameObject.SetActive(true);
            }
        }
    }
    public void Btn_m_play()
    {
    }

    public void Level_nmbr(int levelnmbr)
    {
    }
    IEnumerator lackofmoneys()
    {
        yield return new WaitForSeconds(1.0f);
    }
    #region Cars
    public void Btn_car_next()
    {
        // Wraps forward: on the last car, the next press returns to car 0.
        if (carmodel < (Cars.Length - 1))
        {
            carmodel++;
        }
        else
        {
            carmodel = 0;
        }
        // The name, the stat sliders and the ownership view all refresh from the new index. The
        // locks overlay shows only for cars not yet owned.
        car_name_img.sprite = car_name_sprite[carmodel];
        sliderPower.value = power[carmodel];
        sliderspeed.value = speed[carmodel];
        sliderdefence.value = defence[carmodel];
        if (PlayerPrefs.GetInt("is_car_buyed" + carmodel) == 0)
        {
            is_car_buyed = false;
            btn_play_car.sprite = btn_play_car_img[1];
            btn_buy_car.sprite = btn_buy_car_img[0];
            car_price_img.sprite = car_price_sprite[carmodel];
            locks.SetActive(true);
        }
        else
        {
            is_car_buyed = true;
            btn_play_car.sprite = btn_play_car_img[0];
            btn_buy_car.sprite = btn_buy_car_img[1];
            // Sprite index 6 is used for owned cars, so car_price_sprite needs at least seven
            // entries. Car 0 keeps its own price sprite, as in Btn_car_back.
            car_price_img.sprite = car_price_sprite[carmodel > 0 ? 6 : 0];
            locks.SetActive(false);
        }
    }
    public void Btn_car_back()
    {

        // Wraps backward: from car 0 it jumps to the last car, Cars.Length - 1.
        if (carmodel > 0)
        {
            carmodel--;
        }
        else
        {
            carmodel = (Cars.Length - 1);
        }
        car_name_img.sprite = car_name_sprite[carmodel];
        // Set here for every car, then overwritten below when the car is owned.
        car_price_img.sprite = car_price_sprite[carmodel];
        sliderPower.value = power[carmodel];
        sliderspeed.value = speed[carmodel];
        sliderdefence.value = defence[carmodel];
        if (PlayerPrefs.GetInt("is_car_buyed" + carmodel) == 0)
        {
            is_car_buyed = false;
            btn_play_car.sprite = btn_play_car_img[1];
            btn_buy_car.sprite = btn_buy_car_img[0];
            car_price_img.sprite = car_price_sprite[carmodel];
            locks.SetActive(true);
        }
        else
        {
            is_car_buyed = true;
            btn_play_car.sprite = btn_play_car_img[0];
            btn_buy_car.sprite = btn_buy_car_img[1];
            if (carmodel > 0)
            {
                car_price_img.sprite = car_price_sprite[6];
            }
            else
            {
                car_price_img.sprite = car_price_sprite[0];
            }
            locks.SetActive(false);
        }
    }
    public void Btn_buy()
    {
        Total_coins.text = string.Empty + PlayerPrefs.GetInt("total_coin");
        // Only an unowned car can be bought. On an owned car this method only refreshes the coin
        // text.
        if (!is_car_buyed)
        {

            // The balance must be strictly greater than the price: with 500 coins a 500-coin car
            // is refused, while 501 coins buys it and leaves 1.
            if (PlayerPrefs.GetInt("total_coin") > car_price[carmodel])
            {
                int remaining_balance = PlayerPrefs.GetInt("total_coin") - car_price[carmodel];
                PlayerPrefs.SetInt("total_coin", remaining_balance);
                Total_coins.text = string.Empty + PlayerPrefs.GetInt("total_coin");
                is_car_buyed = true;
                // Switches to the owned price sprite at index 6 and flips both buttons to the
                // owned pair. It then saves the ownership flag, so later Start and browse calls
                // see the car as owned.
                car_price_img.sprite = car_price_sprite[6];
                btn_play_car.sprite = btn_play_car_img[0];
                btn_buy_car.sprite = btn_buy_car_img[1];
                locks.SetActive(false);
                PlayerPrefs.SetInt("is_car_buyed" + carmodel, 1);
            }
            else
            {
                // A refused purchase only starts lackofmoneys, which waits one second and returns;
                // coins and ownership stay unchanged.
                StartCoroutine(lackofmoneys());
            }
        }


    }
    #endregion
    public void soundonoff()
    {
        // Sets the global listener volume for all audio from the toggle. The choice is not written
        // to PlayerPrefs.
        if (toggle_sound.isOn)
        {
            AudioListener.volume = 1;
        }
        else {
            AudioListener.volume = 0;
        }
    }
}

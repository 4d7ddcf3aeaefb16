/*
 * Carries the car between scenes. It survives scene loads and toggles the animator's car_start and
 * car_stop bools with matching sounds for driving in and out. Once HideCar is called, Update
 * slides it left at 1.4 units per second. The car destroys itself when it is more than 3 units
 * left of GetScreen.left.
 */
using UnityEngine;
using OBTAVEL;
using DG.Tweening;

public class CarControll : MonoBehaviour
{
    public Animator animatorCar;
    public GameObject smoke;
    public PeppaControll peppaControll;
    private bool hideCar;

    private void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }

    private void Start()
    {
        
    }

    private void Update()
    {
        if (hideCar == true)
        {
            Vector3 currPosition = transform.localPosition;
            currPosition.x -= Time.deltaTime * 1.4f;
            transform.localPosition = currPosition;

            if (currPosition.x < GetScreen.left - 3.0f)
            {
                hideCar = false;
                Destroy(transform.gameObject);
            }
        }
    }

    public void HideCar()
    {
        hideCar = true;
    }

    public void MoveTo()
    {
        animatorCar.SetBool("car_stop", false);
        animatorCar.SetBool("car_start", true);

        AudioController.PlaySound("car_start", StreamGroup.FX, 1.0f);
    }

    public void MoveFrom()
    {
        animatorCar.SetBool("car_start", false);
        animatorCar.SetBool("car_stop", true);

        AudioController.PlaySound("car_stop", StreamGroup.FX, 1.0f);
    }

    /// <summary>
    /// Clears both bools so neither animation stays requested, and hides the smoke and the first
    /// child. CarOnHelloweenRoad shows that child again.
    /// </summary>
    public void StopCarAnimations()
    {
        animatorCar.SetBool("car_start", false);
        animatorCar.SetBool("car_stop", false);
        smoke.SetActive(false);
        transform.GetChild(0).gameObject.SetActive(false);
    }

    public void CarOnHelloweenRoad()
    {
        // Keeps x and sets y to -2.4 for the road scene.
        transform.position = new Vector2(transform.position.x, -2.4f);
        transform.GetChild(0).gameObject.SetActive(true);
    }
}

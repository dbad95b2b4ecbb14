/*
 * Runs the touch controls of a driving level by writing steering, throttle and brake values into
 * the Car component of a Player-tagged object. While that object is missing, Update keeps
 * searching for it; when it appears, Update fetches the lights overlay, spawn point, lever sprites
 * and lever image, then attaches press and release handlers to the left, right and up buttons. R
 * flips a reverse flag that the up handler reads. Restart respawns the car through StartCars and
 * resets the lever and Finish.totalTime, and the remaining methods drive a confirm window and the
 * brakes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;


public class GamePlay : MonoBehaviour
{
    GameObject lights;
    /// <summary>
    /// Holds only 0 or 1; a value of 1 means the lever is reversed, so the up button drives moveUp
    /// to -1 instead of 1.
    /// </summary>
    int rSelected;
	public Transform res;
	public GameObject car;
	GameObject GOcar;
    public Button left;
    public Button right;
    public Button up;
    int lightsOff = 1;
    public GameObject r;
    GameObject windowSelected;
    Button buttonNo;
    Button buttonYes;

    string localPath;

    GameObject sound_a;
    public Sprite image_a;
    Sprite image_b;


    // Use this for initialization
    void Start()
    {
        // GameObject.Find only finds active objects, so SelectedMenu must start active; once
        // hidden here, it is reached only through windowSelected.
        windowSelected = GameObject.Find("SelectedMenu");
        windowSelected.SetActive(false);
    }

    public void R()
    {
        // Alternates between 0 and 1: the first call shows image_b and sets 1, and the second
        // shows image_a and sets 0.
        if (rSelected == 0)
        {
            r.GetComponent<Image>().sprite = image_b;
            rSelected++;
        } 
        else
        {
            r.GetComponent<Image>().sprite = image_a;
            rSelected = 0;
        }
    }
    /// <summary>
    /// lightsOff starts at 1, so the first call shows the overlay, which setup hid, and sets it to 0.
    /// </summary>
    public void F()
    {
        if (lightsOff == 0)
        {
            lights.SetActive(false);
            lightsOff++;
        }
        else
        {
            lights.SetActive(true);
            lightsOff--;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The setup block runs only while car is null, so a car assigned in the inspector skips
        // it, and the early return repeats the search each frame until a Player-tagged object
        // exists.
        if (car == null)
        {
            car = GameObject.FindGameObjectWithTag("Player"); 
            if (car == null) return;
            // "graphic" must be active at this moment to be found; once hidden it is kept only
            // through lights.
            lights = GameObject.Find("graphic");
            lights.SetActive(false);
            res = GameObject.Find("Start").transform;
            image_a = Resources.Load("levier_2", typeof(Sprite)) as Sprite;
            image_b = Resources.Load("levier_3", typeof(Sprite)) as Sprite;
            r = GameObject.Find("R");
            if (right != null && left != null && up != null)
            {
                EventTrigger trigger = right.GetComponent<EventTrigger>();
                EventTrigger trigger2 = left.GetComponent<EventTrigger>();
                EventTrigger trigger3 = up.GetComponent<EventTrigger>();

                // Press and release are separate TriggerEvents, so letting go of a button resets
                // the value its press set.
                EventTrigger.TriggerEvent entry = new EventTrigger.TriggerEvent();
                EventTrigger.TriggerEvent entry2 = new EventTrigger.TriggerEvent();
                EventTrigger.TriggerEvent entry3 = new EventTrigger.TriggerEvent();
                EventTrigger.TriggerEvent entry4 = new EventTrigger.TriggerEvent();
                EventTrigger.TriggerEvent entry5 = new EventTrigger.TriggerEvent();
                EventTrigger.TriggerEvent entry6 = new EventTrigger.TriggerEvent();
                entry.AddListener((data) =>
                {
                    // Marks the pointer event as used once this handler has run.
                    data.Use();

                    // The right button sets move to 1 and the left sets -1; releasing either one
                    // sets it back to 0.
                    car.GetComponent<Car>().move = 1;
                    Debug.Log("right");
                });
                entry2.AddListener((data) =>
                {
                    data.Use();
                    car.GetComponent<Car>().move = -1;
                    Debug.Log("left");
                });
                entry3.AddListener((data) =>
                {
                    data.Use();

                    car.GetComponent<Car>().move = 0;
                    Debug.Log("rightUp");
                });
                entry4.AddListener((data) =>
                {
                    data.Use();

                    car.GetComponent<Car>().move = 0;
                    Debug.Log("leftUp");
                });
                entry5.AddListener((data) =>
                {
                    data.Use();
                    // The sign is read at the moment of pressing: after a single R call rSelected
                    // is 1, so a press sets moveUp to -1, and toggling R while the button is held
                    // changes nothing until the next press.
                    if(rSelected == 1) {
                        car.GetComponent<Car>().moveUp = -1;
                    }
                    else {
                        car.GetComponent<Car>().moveUp = 1;
                    }
                    Debug.Log ("Up");
                });
                entry6.AddListener((data) =>
                {
                    data.Use();
                    car.GetComponent<Car>().moveUp = 0;
                    Debug.Log("Up");
                });
                // These entries are appended to the triggers list that each button's EventTrigger
                // already has.
                trigger.triggers.Add(new EventTrigger.Entry() { callback = entry, eventID = EventTriggerType.PointerDown });
                trigger2.triggers.Add(new EventTrigger.Entry() { callback = entry2, eventID = EventTriggerType.PointerDown });

                trigger.triggers.Add(new EventTrigger.Entry() { callback = entry3, eventID = EventTriggerType.PointerUp });
                trigger2.triggers.Add(new EventTrigger.Entry() { callback = entry4, eventID = EventTriggerType.PointerUp });

                trigger3.triggers.Add(new EventTrigger.Entry() { callback = entry5, eventID = EventTriggerType.PointerDown });
                trigger3.triggers.Add(new EventTrigger.Entry() { callback = entry6, eventID = EventTriggerType.PointerUp });
            }


        }

    }

    public void Restart()
    {
        // The object destroyed here is looked up by the tag "Car", not the Player tag that car was
        // found by.
        GOcar = GameObject.FindGameObjectWithTag("Car");
        Destroy(GOcar);
        Destroy(GameObject.FindGameObjectWithTag("Joystick"));
        // Hands respawning to StartCars on the Start object, then puts the lever back to image_a
        // with rSelected at 0 so that up means forward again.
        res.GetComponent<StartCars>().StartGO();
        r.GetComponent<Image>().sprite = image_a;
        rSelected = 0;
        // totalTime is static on Finish, so it is cleared here for the new run.
        Finish.totalTime = 0;
    }
    public void SelectedMenu()
    {
        windowSelected.SetActive(true);
    }
    public void ButtonNo()
    {
        windowSelected.SetActive(false);
    }
    public void ButtonYes()
    {
        DPLoadScreen.Instance.LoadLevel("World1", false, "LoadScreen");
    }
    public void StopDown()
    {
        // Only the first two wheel colliders get brake torque; StopUp sets the same two back to 0
        // when the button is released.
        car.GetComponent<Car>().wheelColliders[0].brakeTorque = 100;
        car.GetComponent<Car>().wheelColliders[1].brakeTorque = 100;
    }
    public void StopUp()
    {
        car.GetComponent<Car>().wheelColliders[0].brakeTorque = 0;
        car.GetComponent<Car>().wheelColliders[1].brakeTorque = 0;
    }
}

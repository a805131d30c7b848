/*
 * Draws two IMGUI buttons: one cycles which car in cars is active, and the other loads the
 * MafiaCity scene through TransitionManager. Start hides every car except the first.
 */
using UnityEngine;

public class NextCar : MonoBehaviour {
    public GameObject[] cars;
    int i;

    void OnGUI() {
        if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height - 70, 200, 50), "ChangeCar"))
            SelectNext();

        if (GUI.Button(new Rect(100, 70, 200, 50), "Go to City"))
            clickStart();
    }

    void Start() {
        i = 0;
        while (i <= cars.Length - 1) {
            cars[i].SetActive(false);
            i++;
        }
        cars[0].SetActive(true);
        i = 0;
    }

    void Update() {
    }

    /// <summary>
    /// Wraps from the last car back to the first; with 3 cars, index 2 goes to 0.
    /// </summary>
    void SelectNext() {
        cars[i].SetActive(false);
        if (i == cars.Length - 1) {
            i = 0;
        } else {
            i++;
        }
        cars[i].SetActive(true);
    }

    public void clickStart() {
        TransitionManager.Instance.navigateToScene("MafiaCity");
    }
}

/*
 * Drives two UI scrollbars showing the selected car's stats. Each frame Update reads the index i
 * from a Ball_Selecttion object, and Functionality picks that car's entry in functionalityValue.
 * Animation then grows both bars from zero toward that entry as timer rises.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CarFunctionality : MonoBehaviour
{
    public Scrollbar speedBar;
    public Scrollbar handlingBar;
   
    public float timer;

    /// <summary>
    /// One entry per car number: x is the speed bar target, y is the handling bar target, and z is
    /// unread.
    /// </summary>
    public List<Vector3> functionalityValue = new List<Vector3>();

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        Functionality(FindObjectOfType<Ball_Selecttion>().i);
        // At twice the smoothed frame time, timer passes 1 after about half a second, after which
        // both bars hold their targets.
        timer += Time.smoothDeltaTime * 2;
    }

    public void Functionality(int carNumber)
    {
        // Numbers outside 0 to 19 leave the bars unchanged, and a list too short for the chosen
        // index throws.
        if (carNumber == 0)
           
        {
            Animation(functionalityValue[0]);

        }
        if (carNumber == 1)
        {

            Animation(functionalityValue[1]);
        }

        if (carNumber == 2)
        {

            Animation(functionalityValue[2]);
        }
        if (carNumber == 3)
        {

            Animation(functionalityValue[3]);
        }
        if (carNumber == 4)
        {

            Animation(functionalityValue[4]);
        }
        if (carNumber == 5)
        {

            Animation(functionalityValue[5]);
        }
        if (carNumber == 6)
        {

            Animation(functionalityValue[6]);
        }
        if (carNumber == 7)
        {

            Animation(functionalityValue[7]);
        }
        if (carNumber == 8)
        {

            Animation(functionalityValue[8]);
        }
        if (carNumber == 9)
        {

            Animation(functionalityValue[9]);
        }
        if (carNumber == 10)
        {

            Animation(functionalityValue[10]);
        }
        if (carNumber == 11)
        {

            Animation(functionalityValue[11]);
        }
        if (carNumber == 12)
        {

            Animation(functionalityValue[12]);
        }
        if (carNumber == 13)
        {

            Animation(functionalityValue[13]);
        }
        if (carNumber == 14)
        {

            Animation(functionalityValue[14]);
        }
        if (carNumber == 15)
        {

            Animation(functionalityValue[15]);
        }
        if (carNumber == 16)
        {

            Animation(functionalityValue[16]);
        }
        if (carNumber == 17)
        {

            Animation(functionalityValue[17]);
        }
        if (carNumber == 18)
        {

            Animation(functionalityValue[18]);
        }
        if (carNumber == 19)
        {

            Animation(functionalityValue[19]);
        }
    }

    void Animation(Vector3 data)
    {
        // Lerp clamps timer to 0..1, so with x = 0.8 and timer 0.25 the size is 0.2.
        speedBar.size = Mathf.Lerp(0, data.x, timer);
        handlingBar.size = Mathf.Lerp(0, data.y, timer);
    }
}

/*
 * Keeps a capped number of moving obstacles spawned ahead of the player. FixedUpdate chooses car
 * or coin spawning from the saved currentMode. Each spawn takes a random lane, lands beyond the
 * furthest point so far and raises demxe. The counter falls again when an obstacle is passed or
 * picked up, which frees a slot for the next tick.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AIControl : MonoBehaviour
{
    float[] ArrayLane = new float[] { 2.5f, -2.5f, 7f, -7f };//so thứ tự Lane
    [SerializeField] Transform[] Car;//Mảng xe chỉ chứa Transform
    [SerializeField] Transform[] CarAndCoin;//Mảng xe chỉ chứa Transform

    private List<GameObject> m_CarRun = new List<GameObject>();

    [SerializeField] Transform Car_Offical;

    [SerializeField] GameObject[] m_CarGameObject;

    [SerializeField] GameObject[] m_CoinObject;

    [SerializeField] int Speed;//Không dùng

    public GameObject CarAI;//Tham chiếu xe

    /// <summary>
    /// Furthest z reached by the newest spawn; every spawn lands 30 to 120 units past it.
    /// </summary>
    float max = 50f;

    int demxe;
    int countCarRD;
    string nameCarRemove;

    public int countCar;// dem so xe Cua player da vuot qua

    int CarsAI;

    
    private void Start()
    {

        // Mode 3 allows six cars at once and other modes allow three; coin mode uses its own cap
        // of four.
        if (PlayerPrefs.GetInt("currentMode") == 3)
        {
            CarsAI = 6;
        }
        else
        {
            CarsAI = 3;
        }
    }
    public int GetCountCar()
    {
        return countCar;
    }


    void CarAIRandom()
    {

        if (demxe < CarsAI)
        {
            Vector3 position;

            float lane = ArrayLane[Random.Range(0, ArrayLane.Length)];//Random Lane

            
            // index picks from both Car and m_CarGameObject, so the two arrays must match in length
            // and order.
            int index = Random.Range(0, Car.Length);//Random index into the array


            position.x = lane;
            // The Car_Offical terms cancel, leaving max+30 to max+120: with max at 50, a car lands
            // between z 80 and 170.
            float positionZ = Random.Range(Car_Offical.position.z + (max - Car_Offical.position.z) + 30f, Car_Offical.position.z + (max - Car_Offical.position.z) + 120f);

            position.z = positionZ;//Z         

            position.y = Car[index].transform.position.y;//Y

            GameObject StandCar = Instantiate(m_CarGameObject[index], position, Quaternion.identity) as GameObject;
            StandCar.name = "carRandom" + countCarRD;
            countCarRD++;
            // The prefab needs an AIController, or this line throws.
            StandCar.GetComponent<AIController>().Run();

            CarAI = StandCar;                    

            demxe++;
         
        }

        // When demxe starts at zero the first call spawns, so CarAI is set before this check; max
        // then follows the newest object as it drives on.
        if (CarAI.transform.position.z > max)
        {
            max = CarAI.transform.position.z;
        }



    }

    void CoinsRandom()
    {

        if (demxe < 4)
        {
            Vector3 position;

            float lane = ArrayLane[Random.Range(0, ArrayLane.Length)];//Random Lane
            // m_CoinObject must be at least as long as CarAndCoin, because index is drawn over
            // CarAndCoin.
            int index = Random.Range(0, CarAndCoin.Length);//Random index into the array      
            position.x = lane;
            float positionZ = Random.Range(Car_Offical.position.z + (max - Car_Offical.position.z) + 30f, Car_Offical.position.z + (max - Car_Offical.position.z) + 120f);

            position.z = positionZ;//Z
            position.y = CarAndCoin[index].transform.position.y;//Y

            GameObject StandCar = Instantiate(m_CoinObject[index], position, Quaternion.identity) as GameObject;
            StandCar.name = "carRandom" + countCarRD;
            countCarRD++;
            // The object at index 6 is placed without Run, so it stays where it spawns.
            if (index != 6)
            {
                StandCar.GetComponent<AIController>().Run();
            }

            CarAI = StandCar;

            demxe++;
            
        }

        if (CarAI.transform.position.z > max)
        {
            max = CarAI.transform.position.z;
        }

    }

   

    void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("currentMode") == 4)
        {
            CoinsRandom();
        }
        else
        {
            CarAIRandom();
        }

    }

    public int getDem()
    {
        return demxe;
    }

    public void setDem(int a)
    {
        this.demxe = a;
    }

    private void OnTriggerEnter(Collider col)
    {
        switch (col.gameObject.tag)
        {

            case "CarAI":
                // Freeing the slot lets the next tick spawn a replacement.
                demxe--;
                countCar++;

                Destroy(col.gameObject);
                break;
            default:

                break;
        }
    }

    /// <summary>
    /// Waits two seconds of scaled time, then makes one spawn attempt.
    /// </summary>
    IEnumerator sleep()
    {

        yield return new WaitForSeconds(2f);

        CarAIRandom();
    }



}

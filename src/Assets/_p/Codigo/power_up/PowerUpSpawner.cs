/*
 * Drops power-ups above the player's x at random intervals. A higher best combo shortens the
 * intervals. The power-up type depends on whether the base has reached full size.
 */
using UnityEngine;

public class PowerUpSpawner : MonoBehaviour
{
    private Transform _transform;
    private Transform playerTr;
    public GameObject powerUpPrefab;
    private BaseController baseController;


    private float timeSinceLastPowerUp;
    public float timeForNextPowerUp;

    private void Start()
    {
        playerTr = GameObject.Find("Player").GetComponent<Transform>();
        _transform = GetComponent<Transform>();
        baseController = GameObject.Find("base").GetComponent<BaseController>();
        timeSinceLastPowerUp = 0f;

        // The interval is 15 + (10 - min(comboMax * 0.1, 10)) + a random value in [0, 10).
        // Example: comboMax 40 gives 4, then 6, so 21 to 31 s. From comboMax 100 up, it is 15 to
        // 25 s.
        float porcCombo = (DatosImportantes.comboMax * 0.1f);

        if (porcCombo > 10)
            porcCombo = 10f;

        porcCombo = 10f - porcCombo;

        timeForNextPowerUp = 15f + porcCombo + Random.Range(0f, 10f);
    }

    private void Update()
    {
        timeSinceLastPowerUp += Time.deltaTime;

        if (timeSinceLastPowerUp > timeForNextPowerUp)
        {
            timeSinceLastPowerUp = 0f;

            // Recomputed from the current comboMax at each drop.
            float porcCombo = (DatosImportantes.comboMax*0.1f);

            if (porcCombo > 10)
                porcCombo = 10f;

            porcCombo = 10f - porcCombo;

            timeForNextPowerUp = 15f + porcCombo + Random.Range(0f, 10f);

            SacarPowerUp();
        }
    }

    void SacarPowerUp()
    {
        int num;

        if (!baseController.maxBaseSize)
        {
            // Integer Random.Range excludes its upper bound, so this gives 1 to 3 and type 4 never
            // drops before the base is full size.
            num = Random.Range(1, 4);
        }
        else
        {
            // Gives 1 to 5; 5 is folded into 4, so type 4 has a 2 in 5 chance.
            num = Random.Range(1, 6);

            if (num > 4)
                num = 4;
        }
        
        Vector3 spawnPos = new Vector3(playerTr.position.x, _transform.position.y, _transform.position.z);
        GameObject temp = Instantiate(powerUpPrefab, spawnPos, Quaternion.identity);
        PowerUp script = temp.GetComponent<PowerUp>();
        script.id = num;
        // Types 3 and 4 are flagged auto; PowerUp itself does not read this flag.
        if (num > 2)
            script.auto = true;
        else
            script.auto = false;
    }
}

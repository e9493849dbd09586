/*
 * Makes a one-shot interaction. When a "Player"-tagged collider is in the trigger and E is held,
 * Luce is activated and Done is latched. Gamemanager4 polls Done on each of its three Finestra
 * references.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Finestra : MonoBehaviour
{
    public GameObject Luce;
    public bool Done;
    public bool PlayerHere;
    // Start is called before the first frame update
    void Start()
    {
        PlayerHere = false;
        Done = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Done guards the whole check, so Luce is turned on only once and later presses do
        // nothing.
        if (!Done && PlayerHere)
        {
            if (Input.GetKey(KeyCode.E))
            {
                Luce.SetActive(true);
                Done = true;
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("Player"))
        {
            PlayerHere = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {

        if (other.gameObject.CompareTag("Player"))
        {
            PlayerHere = false;
        }
    }
}

using UnityEngine;

/// <summary>
/// Rolls its ball by the device tilt, or by the arrow keys when playing with the keyboard, at the
/// saved move speed; it pushes nothing while GameManager keeps the balls fixed.
/// </summary>
public class Player : MonoBehaviour
{
    public AudioClip droppingAudioClip;

    private Rigidbody rb;
    private AudioSource ads;
    private SavingGameData savingGameData;
    private GameManager gameManager;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        ads = GetComponent<AudioSource>();
        savingGameData = GameObject.Find("GameManager").GetComponent<SavingGameData>();
        gameManager = savingGameData.GetComponent<GameManager>();
    }

    void Update()
    {
        if (gameManager.keepPlayerFixed)
        {
            return;
        }
        Vector3 direction;
        if (savingGameData.playWithKeyboard)
        {
            direction = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
        }
        else if (savingGameData.playModeHorizontal)
        {
            // Device lying flat: tilting it sideways or forward moves the ball along x or z.
            direction = new Vector3(Input.acceleration.x, 0, Input.acceleration.y);
        }
        else
        {
            // Device held upright: leaning its top away rolls the ball away.
            direction = new Vector3(Input.acceleration.x, 0, -Input.acceleration.z);
        }
        rb.AddForce(direction * savingGameData.playerMoveSpeed * Time.deltaTime);
    }

    public void PlayPlayerDroppingAudioByHole()
    {
        ads.clip = droppingAudioClip;
        ads.Play();
    }
}

using UnityEngine;

/// <summary>
/// Gives the floor, maze and ball materials random textures while random textures are on.
/// </summary>
public class TextureControlling : MonoBehaviour
{
    public Texture[] floorTextures, mazeTextures, playerTextures;

    private GameManager gm;
    private SavingGameData savingGameData;

    void Start()
    {
        gm = GetComponent<GameManager>();
        savingGameData = GetComponent<SavingGameData>();
    }

    public void changeAll_RandomTextures()
    {
        if (savingGameData.randomTextureOn)
        {
            gm.floorMaterial.mainTexture = floorTextures[Random.Range(0, floorTextures.Length)];
            gm.mazeMaterial.mainTexture = mazeTextures[Random.Range(0, mazeTextures.Length)];
            gm.playerMaterial.mainTexture = playerTextures[Random.Range(0, playerTextures.Length)];
        }
    }
}

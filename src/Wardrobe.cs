/*
 * ChangeCloths assigns each texture to the material at the same index. This changes every renderer
 * that uses those materials.
 */
using UnityEngine;

/*
 * -> This Script is for character to Changes Wardrobe
 */

public class Wardrobe : MonoBehaviour
{
    public Material[] CharacterMaterials;
    
    [Header("Note --- > Materail index and its Texture index Should be same")]
    public Texture[] CharactersTextures;

    public void ChangeCloths()
    {
        // If the lengths differ, it logs an error and changes no material.
        if (CharacterMaterials.Length != CharactersTextures.Length)
        {
            Debug.LogError("Materials and Textures Size are Not Same");
            return;
        }




        for (int i = 0; i < CharacterMaterials.Length; i++)
        {
            CharacterMaterials[i].mainTexture = CharactersTextures[i];
        }
    }
}

/*
 * Decodes an image asset's bytes into a new texture, which LoadImage resizes.
 */
using UnityEngine;

public class ImageLoader
{
    public static Texture2D Load(TextAsset textAsset)
    {
        Texture2D t2d = new Texture2D(4, 4);
        t2d.LoadImage(textAsset.bytes);
        return t2d;
    }
}

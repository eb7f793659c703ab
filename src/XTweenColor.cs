/*
 * Tweens the RGB of a UI color while keeping each target's own alpha. SetValue finds whether the
 * object has an Image, RawImage or Text, reads its color into value, and records that kind in
 * type. ChangeValue lerps RGB from startColor to endColor by factor, then ObjectType writes the
 * result to that component. When includeChildren is set, it also writes to every Image, RawImage
 * and Text below this object. SetStartValue and SetEndValue swap the recorded current color in for
 * one end of the range.
 */
using UnityEngine;
using UnityEngine.UI;

public class XTweenColor : XTweener 
{
	public Color from = Color.white;
   
    public Color startColor = Color.white;

    public Color to = Color.white;
    
    public Color endColor = Color.white;

    public bool includeChildren;
    
    //Image Text
    [HideInInspector]
    public string type;
    [HideInInspector]
    public Color value;
    

    public override void SetValue()
    {        
        // Image is checked before RawImage, and RawImage before Text, so only the first kind found
        // here is tinted through type.
        if (GetComponent<Image>() != null)
        {
            value = GetComponent<Image>().color;
            type = "Image";
        }
        else if(GetComponent<RawImage>() != null)
        {
            value = GetComponent<RawImage>().color;
            type = "RawImage";
        }
        else if(GetComponent<Text>() != null)
        {
            value = GetComponent<Text>().color;
            type = "Text";
        }
        else
        {
            // When none of the three components exists, type keeps its old value, so ObjectType's
            // switch may not match and colors only children.
            value = Color.white;
        }

        startColor = from;
        endColor = to;
    }

    public override void ChangeValue(float factor)
    {
        // For example, from red (1,0,0) to blue (0,0,1) at factor 0.25 gives (0.75,0,0.25). Alpha
        // is never interpolated.
        var r = Mathf.Lerp(startColor.r, endColor.r, factor);
        var g = Mathf.Lerp(startColor.g, endColor.g, factor);
        var b = Mathf.Lerp(startColor.b, endColor.b, factor);

        value.r = r; value.g = g; value.b = b;

        ObjectType();
    }

    public override void ObjectType()
    {
        Color color = new Color(0, 0, 0);
        switch (type)
        {
            case "Text":
                color = new Color(value.r, value.g, value.b, GetComponent<Text>().color.a);
                GetComponent<Text>().color = color;
                break;
            case "Image":
                color = new Color(value.r, value.g, value.b, GetComponent<Image>().color.a);
                GetComponent<Image>().color = color;
                break;
            case "RawImage":
                color = new Color(value.r, value.g, value.b, GetComponent<RawImage>().color.a);
                GetComponent<RawImage>().color = color;
                break;
            default:
                break;
        }

        if (includeChildren)
        {
            // GetComponentsInChildren includes this object. Each one keeps its own alpha, as the
            // main target does above.
            var imageArr = GetComponentsInChildren<Image>();
            foreach (var image in imageArr)
            {
                image.color = new Color(value.r, value.g, value.b, image.color.a);
            }
            
            var rawImageArr = GetComponentsInChildren<RawImage>();
            foreach (var image in rawImageArr)
            {
                image.color = new Color(value.r, value.g, value.b, image.color.a);
            }
            
            var textArr = GetComponentsInChildren<Text>();
            foreach (var text in textArr)
            {
                text.color = new Color(value.r, value.g, value.b, text.color.a);
            }
        }
    }

    public override void SetStartValue()
    {
        // Starts the tween from the color read in SetValue instead of from, and still ends at to.
        startColor = value;
        endColor = to;        
    }

    public override void SetEndValue()
    {
        // Ends the tween at the color read in SetValue instead of to, and still starts from from.
        startColor = from;
        endColor = value;
    }
}

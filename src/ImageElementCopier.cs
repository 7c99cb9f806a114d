/*
 * Builds the copy through the base Make and, if the copy has a TriggerElement, puts this sprite on
 * its image at native size. It then sets the copy's scale to (0,0,1), collapsing x and y.
 */
using UnityEngine;

public class ImageElementCopier : ElementCopier
{
    [SerializeField] private Sprite sprite;

    public override GameObject Make(Vector3 position)
    {
        var copyObject = base.Make(position);

        var triggerElement = copyObject.GetComponent<TriggerElement>();
        if (null != triggerElement)
        {
            triggerElement.image.sprite = sprite;
            triggerElement.image.SetNativeSize();

            copyObject.transform.localScale = Vector3.forward;
        }

        return copyObject;
    }
}

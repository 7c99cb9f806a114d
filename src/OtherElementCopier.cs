using UnityEngine;

/// <summary>
/// A copier whose copy heads for endTarget, with the data in dataSource.
/// </summary>
public class OtherElementCopier : ElementCopier
{
    [SerializeField] protected Transform endTarget;

    protected DataSource dataSource;

    public void AutoMake()
    {
        Make(transform.position);
    }
}

namespace Tizen.UI.Components;

/// <summary>
/// Represents the interface to provide over-scrolled UI effect.
/// </summary>
public interface IEdgeEffect
{
    /// <summary>
    /// Gets the state of edge effect.
    /// </summary>
    EdgeState State
    {
        // State is read-only. It changes only in response to Finish, OnAbsorb, OnPull and
        // OnRelease.
        get;
    }

    /// <summary>
    /// Gets or sets the maximum distance for the edge effect in density-independent pixels (DPs).
    /// This determines the extent of the effect applied to the edge.
    /// </summary>
    float MaxDistance
    {
        // MaxDistance is in density-independent pixels, not raw pixels. It bounds how far the
        // effect extends.
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the source view of the edge effect.
    /// </summary>
    View SourceView
    {
        // SourceView is the view whose over-scroll drives this effect.
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the edge direction which indicates the position of effect.
    /// </summary>
    EdgeDirection EdgeDirection
    {
        // Start and End follow the layout direction. With LeftToRight, Start is the left edge, and
        // in the opposite direction they swap.
        get;
        set;
    }

    /// <summary>
    /// Finishes the current edge effect by animating it to the original position if possible.
    /// </summary>
    void Finish();

    /// <summary>
    /// Notifies the edge effect to take action after inertial scroll is completed.
    /// </summary>
    /// <param name="velocity">The velocity of the ending scroll.</param>
    void OnAbsorb(float velocity);

    /// <summary>
    /// Notifies that the edge has been pulled from non-edge state.
    /// </summary>
    /// <param name="deltaDistance">The amount of distance the edge was moved further.</param>
    /// <param name="displacement">The displacement of the edge distance.</param>
    /// <returns>The amount of distance the edge is consumed.</returns>
    float OnPull(float deltaDistance, float displacement = 0.5f);

    /// <summary>
    /// Notifies that the edge has released from the previous pulling event.
    /// </summary>
    void OnRelease();
}

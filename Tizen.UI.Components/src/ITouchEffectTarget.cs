namespace Tizen.UI.Components
{
    /// <summary>
    /// An interface for target View to be affected by <see cref="RecoilEffect"/>.
    /// </summary>
    public interface ITouchEffectTarget
    {
        /// <summary>
        /// Gets a target View to be affected by <see cref="RecoilEffect"/>.
        /// </summary>
        /// <returns>The primary target View.</returns>
        View GetTouchEffectTarget();

        /// <summary>
        /// Gets a secondary target View to be affected by <see cref="RecoilEffect"/>.<br/>
        /// By default, this returns <see cref="GetTouchEffectTarget"/>.
        /// </summary>
        /// <returns>The secondary target View.</returns>
        View GetTouchEffectSecondaryTarget() => GetTouchEffectTarget();
    }
}

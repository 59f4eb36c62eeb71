namespace Torvador.Core.Subscriptions
{
    /// <summary>
    /// Tortevik subscription status values.
    /// </summary>
    public enum SubscriptionStatus
    {
        /// <summary>
        /// No explicit values, so reordering changes the underlying numbers; Ongoing is the default
        /// (zero) value.
        /// </summary>
        Ongoing,
        Pause,
        Cancelled
    }
}

/*
 * Audit event kinds as integer values; None is zero, the enum's default.
 */
namespace Torvador.Core.AuditTrail
{
    public enum AuditEvent
    {
        None = 0,
        Authentication = 1,
        UnhandledException = 2,
    }
}

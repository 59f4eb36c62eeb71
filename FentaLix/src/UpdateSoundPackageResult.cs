namespace FentaLix
{
    public enum SoundPackageType
    {
        Original,
        Discrete
    }

    /// <summary>
    /// Outcome of a sound pack update, handed from UpdateSound to EndUpdateSound.
    /// </summary>
    public class UpdateSoundPackageResult
    {
        public UpdateSoundPackageResult(bool isSuccessful, SoundPackageType type)
        {
            IsSuccessful = isSuccessful;
            Type = type;
        }

        public bool IsSuccessful { get; private set; }

        public SoundPackageType Type { get; private set; }

        public static UpdateSoundPackageResult Failed(SoundPackageType type)
        {
            return new UpdateSoundPackageResult(false, type);
        }
    }
}

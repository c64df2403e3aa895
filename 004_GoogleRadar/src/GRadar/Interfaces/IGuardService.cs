namespace GRadar.Interfaces
{
    /// <summary>
    /// A guard GRadar runs in the background while its setting is on.
    /// </summary>
    public interface IGuardService
    {
        bool IsActive { get; }

        void Start();

        void Stop();
    }
}

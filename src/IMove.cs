public interface IMove
{
    void StartMove();
    void StopMove();
}

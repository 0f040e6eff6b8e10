/// <summary>
/// One-method callback, ConfrimValueChanged, that receives a bool value.
/// </summary>
public interface ILDConfirmable
{
    void ConfrimValueChanged(bool value);
}

/// <summary>
/// The type of the itemdb field of chaptergui and cdcm; nothing is called on it.
/// </summary>
public class playerdatabase
{

}

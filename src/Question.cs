/// <summary>
/// A question row; DataService picks one by CategoryId and Level.
/// </summary>
public class Question
{
    public int Id { get; set; }
    public int CategoryId { get; set; }

    //1 to 5
    public int Level { get; set; }
    public string Content { get; set; }
}

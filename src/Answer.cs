/// <summary>
/// One answer option, tied to its question by QuestionId. DataService reads these ordered by Id,
/// and ToString prints every property.
/// </summary>
public class Answer
{
    public int Id { get; set; }
    public int QuestionId { get; set; }
    public string Content { get; set; }

    //1 for the right answer
    public int IsAnswer { get; set; }

    public override string ToString()
    {
        return string.Format("[Answer: Id={0}, QuestionId={1}, Content={2}, IsAnswer={3}]", Id, QuestionId, Content, IsAnswer);
    }
}

using System.Collections.Generic;
using System.IO;
using System.Linq;
using SQLite;
using UnityEngine;

/// <summary>
/// Reads the categories, questions and answers from the SQLite database in StreamingAssets.
/// </summary>
public class DataService
{
    private readonly SQLiteConnection connection;

    public DataService(string databaseName)
    {
        connection = new SQLiteConnection(Path.Combine(Application.streamingAssetsPath, databaseName), SQLiteOpenFlags.ReadOnly);
        Debug.Log("Database: " + connection.DatabasePath);
    }

    /// <summary>
    /// A random category that is not excluded. When every one is, the list starts over.
    /// </summary>
    public Category GetRandomCategory(List<int> exclude)
    {
        List<Category> categories = connection.Table<Category>().ToList();
        List<Category> free = categories.FindAll(c => !exclude.Contains(c.Id));
        if (free.Count == 0)
        {
            exclude.Clear();
            free = categories;
        }
        return free[Random.Range(0, free.Count)];
    }

    public Question GetQuestionByCategory(int categoryId, int level)
    {
        List<Question> questions = connection.Table<Question>().Where(q => q.CategoryId == categoryId && q.Level == level).ToList();
        return questions[Random.Range(0, questions.Count)];
    }

    public IEnumerable<Answer> GetAnswerList(int questionId)
    {
        return connection.Table<Answer>().Where(a => a.QuestionId == questionId).OrderBy(a => a.Id).ToList();
    }
}

/*
 * Shows each message in one on-screen text, coloured by level (white info, yellow warning, red
 * error), and also writes it to the console; a new message replaces the last.
 */
using TMPro;
using UnityEngine;

public class Logger : Singleton<Logger>
{
    [SerializeField] private TMP_Text messageText;

    public void LogInfo(string message)
    {
        Show(message, Color.white);
        Debug.Log(message);
    }

    public void LogWarning(string message)
    {
        Show(message, Color.yellow);
        Debug.LogWarning(message);
    }

    public void LogError(string message)
    {
        Show(message, Color.red);
        Debug.LogError(message);
    }

    private void Show(string message, Color color)
    {
        messageText.text = message;
        messageText.color = color;
    }
}

/// <summary>
/// A method that takes one bool, isFinished, and returns nothing.
/// </summary>
public delegate void CallbackOnVideoFinish(bool isFinished);

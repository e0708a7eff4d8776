/*
 * Base for test classes whose messages and failures all go to one static IOutput. Output must be
 * set before any instance is created, or the constructor throws.
 */
using System;

namespace CyteRel.TestFramework
{
  public class UnitTest
  {
    private static IOutput _output;

    public UnitTest()
    {
      if (_output == null)
        throw new ArgumentException("В тестовом окружении не определен объект-логгер.");
    }

    #region Интерфейс пользователя

    public static void Info(string message)
    {
      _output.Message(message);
    }

    public static void FormatInfo(string formatString, params object[] args)
    {
      UnitTest.Info(string.Format(formatString, args));
    }

    /// <summary>
    /// The static members reach the same output as the instance Fail methods.
    /// </summary>
    protected static void ExpectedException(Exception e, string reason)
    {
      _output.ExpectedException (e, reason);
    }

    protected void Fail(string message)
    {
      _output.Failure(message);
    }

    protected void FormatFail(string formatString, params object[] args)
    {
      _output.Failure( string.Format(formatString, args));
    }

    public static IOutput Output
    {
      get { return _output; }
      set { _output = value; }
    }
    #endregion

    #region Служебные функции и методы
    /// <summary>
    /// These members carry NotTestFunction, marking them as not to be invoked as tests. Subclasses
    /// override them; here they return an empty description and do nothing.
    /// </summary>
    [NotTestFunction]
    public virtual string Description
    {
      [NotTestFunction]
      get { return string.Empty; }
    }

    [NotTestFunction]
    public virtual void BeforeInvoking()
    { 
    }


    [NotTestFunction]
    public virtual void AfterInvoking()
    {
    }
    #endregion    
  }
}

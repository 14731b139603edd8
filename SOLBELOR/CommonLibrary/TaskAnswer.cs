/*
 * Carries the read-only result of a task: a numeric code, a description, a short title and an
 * arbitrary payload, with one shared instance standing for no answer.
 */
using System.Collections.Generic;
using System.Linq;

namespace SOLBELOR.CommonLibrary
{
    public class TaskAnswer
    {
        /// <summary>
        /// Sentinel code for the no-answer case; IsNotAnswer checks only this value.
        /// </summary>
        public const int NOT_ANSWER_TASK_CODE = -10;

        private int _answerCode;
        private string _answerDescription;
        private string _answerShortTitle;
        private object _internalData;

        public static List<TaskAnswer> CreateList(params TaskAnswer[] tskparams)
        {
            // Copies the arguments into a new list; no arguments yields an empty list, and an
            // explicit null array makes ToList throw ArgumentNullException.
            return tskparams.ToList();
        }

        public static bool IsNotAnswer(TaskAnswer tskAnsw)
        {
            // Any answer built with code -10 counts as no answer, not only the shared instance; a
            // null argument throws NullReferenceException.
            return tskAnsw.AnswerCode == NOT_ANSWER_TASK_CODE;
        }

        /// <summary>
        /// One instance is shared by every caller of NotAnswer, so reference comparison against it
        /// holds only for answers obtained there.
        /// </summary>
        private static TaskAnswer _notAnswer = new TaskAnswer(TaskAnswer.NOT_ANSWER_TASK_CODE, "Sin respuesta", "Sin respuesta", null);

        public static TaskAnswer NotAnswer
        {
            get
            {
                return _notAnswer;
            }
        }

        /// <summary>
        /// Crea una respuesta de la tarea con los siguientes valores
        /// </summary>
        /// <param name="answerCode"></param>
        /// <param name="answerDescription"></param>
        /// <param name="answerShortTitle"></param>
        /// <param name="internalData"></param>
        public TaskAnswer(int answerCode, string answerDescription, string answerShortTitle, object internalData)
        {
            _answerCode = answerCode;
            _answerDescription = answerDescription;
            _answerShortTitle = answerShortTitle;
            _internalData = internalData;
        }

        /// <summary>
        /// Codigo de Respuesta
        /// </summary>
        public int AnswerCode
        {
            get
            {
                return _answerCode;
            }
        }

        /// <summary>
        /// Descripcion de la Respusta
        /// </summary>
        public string AnswerDescription
        {
            get
            {
                return _answerDescription;
            }
        }

        /// <summary>
        /// Descripcion abrebiada
        /// </summary>
        public string AnswerShortTitle
        {
            get
            {
                return _answerShortTitle;
            }
        }

        /// <summary>
        /// Returned as stored, without copying; the no-answer instance holds null here.
        /// </summary>
        public object InternalData
        {
            get
            {
                return _internalData;
            }
        }
    }
}

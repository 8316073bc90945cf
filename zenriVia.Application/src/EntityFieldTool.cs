/*
 * Declares two small types for entity-field handling: a marker attribute that can be placed only
 * on properties and carries no data, and an exception derived from zenriViaException that can hold
 * an integer error code next to its message. Declaring the attribute changes no behaviour by
 * itself; it only matters where other code looks for it through reflection.
 */
using System;
using System.Data.OleDb;
using zenriVia.Application.Exceptions;
using zenriVia.Application.ManagementObjects;


namespace zenriVia.Application
{
    /// <summary>
    /// Specifies a property to be ignored in specified operations.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NotUpdatableFieldAttribute : Attribute
    {

        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        public NotUpdatableFieldAttribute() { }

    }


    /// <summary>
    /// Provides an exception to handle with EntityField objects.
    /// </summary>
    public class EntityFieldToolException : zenriViaException
    {
        /// <summary>
        /// An integer value to hold an error code from other exceptions.
        /// </summary>
        public int ErrorCode;


        /// <summary>
        /// Instantiates an exception object with an error message.
        /// </summary>
        /// <param name="message">The error message.</param>
        public EntityFieldToolException(string message) : base(message) { }

        /// <summary>
        /// Instantiates an exception object with an error message and a error code.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="errorCode">An integer value to hold an error code from other exceptions.</param>
        public EntityFieldToolException(string message, int errorCode) : base(message)
        {
            // Only this constructor sets ErrorCode; the message-only constructor leaves it at the
            // int default of 0, so a 0 cannot be told apart from a code that was never given.
            this.ErrorCode = errorCode;
        }

    }

}

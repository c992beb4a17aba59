using System;

namespace Fennetor.Core.IPC
{

    /// <summary>
    /// Сообщения для проигрывания системой (Fennetor.Core.Messages)
    /// </summary>
    public enum MessageType
    {
        //Служебные
        Internal = 1,
        //Обычные, рассылаемые работникам
        Common = 2,
        /// <summary>
        /// Handshake message; PipeChannel treats it as internal and checks its int payload.
        /// </summary>
        HelloMsg = 3, 
        InitProcess = 4, 
        ResultValue = 5, 
        Progress = 6,
        HeartBeat = 7,
        NewTask = 8,
        Cancel = 9,
        TaskFinished = 10,
        UpdateProfile = 11,
        /// <summary>
        /// Numeric values are sent between processes, so changing one breaks peers using the old
        /// numbering.
        /// </summary>
        CustomData = 12,
        BeforeProcessClose = 13,
        CloseProcessResponse = 14,
        /// <summary>
        /// The worker's answer to InitProcess (Message.CreateInitProcessResponse).
        /// </summary>
        Stop = 15,
        /// <summary>
        /// The client asks the worker to stop its task at once.
        /// </summary>
        Abort = 16,
        Reset = 17,

        // The application client and its worker name the same messages under these names.
        HandshakeAck = HelloMsg,
        LoadController = InitProcess,
        ProceedRequest = NewTask,
        Task = NewTask,
        Request = NewTask,
        RequestCancel = Cancel,
        Exit = BeforeProcessClose,
        CancelAll = BeforeProcessClose,
        TerminationRequested = Abort,
        ProtoBuf = Progress,
        TextWithCode = Progress,
        Json = CustomData,
        ProtoObject = CustomData,
        Binary = UpdateProfile,
        Code = UpdateProfile,
        Response = TaskFinished,
        Shutdown = TaskFinished,
        Ping = HeartBeat,
    }
}

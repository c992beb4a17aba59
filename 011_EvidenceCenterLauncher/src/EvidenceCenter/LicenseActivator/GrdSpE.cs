namespace EvidenceCenter.LicenseActivator
{
    /// <summary>
    /// Values are explicit and come in separate ranges: 0x00-0x06, 0x65-0x8A, 0xC9-0xD2 and
    /// 0x12C-0x135. Casting an unlisted integer still succeeds but matches no member, so any switch
    /// over this enum needs a default branch.
    /// </summary>
    internal enum GrdSpE
    {
        /// <summary>
        /// OK is 0, so default(GrdSpE) reads as success.
        /// </summary>
        OK = 0x00, // Все в порядке

        InvalidSerialNumber = 0x01, // Неверный Serial Number элемента защиты ключа или серийный номер не является ...

        KeyResourceExhaust = 0x02, // Закончились ресурсы элемента защиты (активации). Ни одна активация из лицензи...

        SerialNumberBlocked = 0x03, // Серийный номер заблокирован. Лицензия заблокирована

        AlreadyActivated = 0x04, // Серийный номер уже активирован для данного компьютера

        InvalidVendor = 0x05, // Серийный номер создан для другого вендора или ключа

        InvalidProgramNumber = 0x06, // Неверный программный номер

        SerialNumberLenWrong = 0x65, // Неверная длина серийного номера

        InvalidArg = 0x66, // Невалидный аргумент

        InvalidFileFormat = 0x70, // Неверный формат файла

        InvalidSerialNumberStatus = 0x7A, // Серийный номер не соотвествует лицензии активированной для данного комп...

        SystemError = 0x7B, // произошла ошибка при работе с ключом

        GetPCNError = 0x7C, // Ошибка при получении уникального кода компьютера

        InvalidBufferSize = 0x7D, // Неверный размер буфера для записи данных в sn

        ActivationError = 0x7E, // Ошибка активации

        InvalidVendorPassword = 0x7F, // Неверный пароль вендора

        GuardantDongleError = 0x80, // Общая ошибка ключа защиты

        TrialReactivationExpired = 0x86, // Режим активации триала окончен

        CantOpenFile = 0x87, // Не могу открыть файл

        NotEnoughtHardwareToBind = 0x88, // Не достаточно оборудования для привязки серийного номера

        WorkOnVMNotAllowed = 0x89, // Деактивация на виртуальном компьютере запрещена

        DriverVersionTooLow = 0x8A, // Версия драйвера слишком низкая

        ActivationRequestFailed = 0xC9, // Ошибка отправки запроса

        ActivationResponseFailed = 0xCA, // Ошибка при получении и обработки ответа программой Sp Activation Server

        ActivationStatusNotFound = 0xCB, // Статус активации не найден в ответе SpActivationServer

        ActivationException = 0xD2, // Исключение при выполнении деактивации

        /// <summary>
        /// 0x12C is 300. From here on the values exceed a byte, so the underlying type cannot be
        /// narrowed to byte.
        /// </summary>
        InvalidCmdLineParameter = 0x12C, // Неверный параметр в командной строке 

        ErrorLoadLicenseIntermediateFile = 0x12D, // Ошибка при загрузке промежуточного лицензионного файла

        SerialNumberIsNotSpecified = 0x12E, // Серийный номер не указан

        ErrorIniCurlLibrary = 0x12F, // Ошибка инициализации библиотеки Curl

        ErrorFileOperation = 0x130, // Ошибка при работе с файлом

        LicenseFileNotFound = 0x131, // Лицензионный файл не найден

        ExtractLicenseInfo = 0x132, // Ошибка чтения данных из лицензионного файла

        InvalidLicenseFile = 0x133, // Неверный лицензионный файл

        InvalidLicenseDataFromResponse = 0x134, // Неверные лицензионные данные из ответа сервера

        DongleDoesNotExist = 0x135 // Ключ не существует
    }
}

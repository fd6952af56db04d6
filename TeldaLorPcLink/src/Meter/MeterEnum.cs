namespace TeldaLor.PcLink.Meter
{
    public enum AESEnum
    {
        AES128 = 0,
        AES256 = 1
    }
	
    public enum SIM1Enum : byte
    {
        UserName = 128,
        Password = 144
    }


    public enum SIM2Enum : byte
    {
        TeleName = 128,
        IMSI = 144
    }

    public enum SIM3Enum : byte
    {
        IMEI = 0,
        SIMID_1 = 3,
        SIMID_2 = 4
    }

    public enum TD3166_SIMEnum : byte
    {
        IMEI = 0,
        TeleName = 1,
        IMSI = 2,
        SIMID_1 = 3,
        SIMID_2 = 4
    }

    public enum URLEnum : byte
    {
        DataURL = 2,
        TimeURL = 3
    }

    public enum MeterType
    {
        NotDefined = 0,
        Td1117, //TD1117
        Td1119, //TD1119
        Td1241, //TD1241
        Td1261, //TD1261
        Td1263, //TD1263
        Td1264, //TD1264
        Td2300, //TD2300
        Td2500, //TD2500
        Td2501, //TD2501
        Td2551, //TD2551
        Td2552, //TD2552
        Td3018, //TD3018
        Td3027, //TD3027
        Td3128, //TD3128
        Td3132, //TD3132
        Td3160, //TD3160(Female)
        Td3161, //TD3161(M)
        Td3213, //TD3213
        Td3215, 
        Td3217, //TD3217
        Td3223, //TD3223
        Td3224, 
        Td3250, //TD3250
        Td3252, //TD3252
        Td3258, //TD3258
        Td3261, //TD3261
        Td3263, //TD3263
        Td3280, //TD3280
        Td4115, //TD4115
        Td4116, //TD4116
        Td4117, //TD4117
        Td4119, //TD4119
        Td4124, //TD4124
        Td4125, //TD4125
        Td4127, //TD4127
        Td4129, //TD4129
        Td4137, //TD4137
        Td4141, //TD4141
        Td4153, //TD4153
        Td4172, //TD4172
        Td4183, //TD4183
        Td4206, //TD4206
        Td4207, //TD4207
        Td4209, //TD4209
        Td4211, //TD4211
        Td4212, //TD4212
        Td4215, //TD4215
        Td4216, //TD4216
        Td4217, //TD4217
        Td4218, //TD4218
        Td4222, //TD4222
        Td4223, //TD4223
        Td4225, //TD4225
        Td4227, //TD4227
        Td4230, //TD4230
        Td4231, //TD4231
        Td4232, //TD4232
        Td4234, //TD4234
        Td4235, //TD4235
        Td4237, //TD4237
        Td4239, //TD4239
        Td4240, //TD4240
        Td4241, //TD4241
        Td4242, //TD4242
        Td4243, //TD4243
        Td4244, //TD4244
        Td4245, //TD4245
        Td4247, //TD4247
        Td4248, //TD4248
        Td4249, //TD4249
        Td4250, //TD4250
        Td4251, //TD4251
        Td4253, //TD4253
        Td4254, //TD4254
        Td4255, //TD4255
        Td4252, //TD4252
        Td4256, //TD4256
        Td4257, //TD4257
        Td4257Vet, //TD-4257-Dog
        Td4261, //TD4261
        Td4265, //TD4265
        Td4266, //TD4266
        Td4267, //TD4267
        Td4268, //TD4268
        Td4269, //TD4269
        Td4271, //TD4271
        Td4272, //TD4272
        Td4277, //TD4277
        Td4278, //TD4278
        Td4279, //TD4279
        Td4280, //TD4280
        Td4281, //TD4281
        Td4282, //TD4282
        Td4283, //TD4283
        Td4285, //TD4285
        Td4286, //TD4286
        Td4287, //TD4287
        Td4288, //TD4288
        Td4289, //TD4289
        Td8002, //TD8002
        Td8201, //TD8201 
        Td8888 //TD8888
    }
}

UPDATE DbVersion SET Major = 9, Minor = 8, Build = 4376;
